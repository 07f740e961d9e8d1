using System.Collections;
using System.IO;
using JalriVia;
using Xunit;

namespace Tests.Libraries
{
    public class ProjectTests
    {
        [Fact]
        public void SSProjectWrittenAndReadBack()
        {
            var file = Path.Combine(Path.GetTempPath(), "MySite.qpj");
            var p = new SSProject();
            p.RootURL = "http://127.0.0.1/site/";
            p.Language = "English";
            p.AddExcludedURL("private/");
            p.AddExcludedURL("");
            p.Passwords = new[] { new PassSite("user:pw", PasswordMode.HTTP, "secure/"), new PassSite("a=b", PasswordMode.POST, "login.php") };
            Assert.True(p.WriteProject(file));
            Assert.False(p.Modified);

            var q = new SSProject();
            Assert.True(q.ReadProject(file));
            Assert.Equal("MySite", q.Name);
            Assert.Equal("http://127.0.0.1/site/", q.RootURL);
            Assert.Equal(new ArrayList { "private/" }, q.ExcludedURLs);
            Assert.Equal(2, q.Passwords.Length);
            Assert.Equal(PasswordMode.HTTP, q.Passwords[0].Mode);
            Assert.Equal("user:pw", q.Passwords[0].Credentials);
            Assert.Equal(PasswordMode.POST, q.Passwords[1].Mode);
            Assert.False(q.Modified);
            Assert.False(new SSProject().ReadProject(file + ".missing"));
            File.Delete(file);
        }
    }
}
