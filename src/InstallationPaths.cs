namespace DevExpress.Xpf.DemoBase.DemoData {
    public static class InstallationPaths {
        /// <summary>
        /// A product is available online unless it is download-only.
        /// </summary>
        public static bool GetProductOnlineAvailable(ProductInfo info) {
            return !info.Product.OnlyDownload;
        }
    }
}
