using System.IO;
using System.Linq;
using GalriTix;
using Xunit;

namespace Tests.Libraries
{
    public class SpellCheckTests
    {
        [Fact]
        public void PageCheckerFlagsMisspelledDoubledAndMixedCaseWords()
        {
            var dic = Path.GetTempFileName();
            Dictionary.WriteDictionary(new[] { "the", "cat", "sat", "on", "mat" }, dic);
            var options = new SpellCheckOptions();
            options.CheckDoubleWords = true;
            options.CheckMixedCase = true;
            var checker = new PageChecker(dic, null, options);

            var bad = checker.FindMistakes("<html><script>var zzz;</script><p>The cat sat sat on the mtt. cAt</p></html>", "http://h/p.html")
                .Cast<MisspelledWord>().ToList();

            Assert.Equal(3, bad.Count);
            Assert.Contains(bad, w => w.Word == "sat" && w.Type == WordErrorType.Duplicate);
            Assert.Contains(bad, w => w.Word == "mtt" && w.Type == WordErrorType.Spelling);
            Assert.Contains(bad, w => w.Word == "cAt" && w.Type == WordErrorType.Mixed_Case);
            Assert.All(bad, w => Assert.Equal("http://h/p.html", w.Page));
            // A word repeated across a tag is still a duplicate.
            Assert.Contains(checker.FindMistakes("<p>The cat sat</p> <p>sat on the mat</p>", "http://h/p.html").Cast<MisspelledWord>(),
                w => w.Word == "sat" && w.Type == WordErrorType.Duplicate);
            File.Delete(dic);
        }

        [Fact]
        public void DictionaryAddWordsKeepsExistingAndSkipsDuplicates()
        {
            var dic = Path.GetTempFileName();
            Dictionary.WriteDictionary(new[] { "alpha" }, dic);
            Dictionary.AddWords(dic, new[] { "beta", "alpha" });
            Assert.Equal(new[] { "alpha", "beta" }, Dictionary.ReadDictionary(dic).OrderBy(w => w).ToArray());
            var d = new Dictionary();
            Assert.True(d.Load(dic));
            Assert.True(d.IsWord("Beta,", true));
            Assert.False(new Dictionary().Load(dic + ".missing"));
            File.Delete(dic);
        }
    }
}
