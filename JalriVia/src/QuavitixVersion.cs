namespace JalriVia {
    /// <summary>
    /// Name, edition and version of a Quavitix product.
    /// </summary>
    public class QuavitixVersion {
        private string product;
        private string edition;
        private string version;

        public QuavitixVersion(string product, string edition, string version, string productId) {
            this.product = product;
            this.edition = edition;
            this.version = version;
        }

        public string ProductName() {
            return "Quavitix " + product;
        }

        public string VersionNumber() {
            return version;
        }

        public string ProductEdition() {
            return edition;
        }
    }
}
