namespace Quavitix.InSite.SpellChecker
{
    /// <summary>
    /// How often a word or phrase occurs, and where.
    /// </summary>
    public class WordCount
    {
        private string word;
        private WordLocation location;
        private int count;

        public WordCount(string word, WordLocation location, int count)
        {
            this.word = word;
            this.location = location;
            this.count = count;
        }

        public string Word
        {
            get { return word; }
        }

        public int Count
        {
            get { return count; }
        }

        public WordLocation Location
        {
            get { return location; }
        }

        public void Add(int count, WordLocation location)
        {
            this.count += count;
            this.location |= location;
        }
    }
}
