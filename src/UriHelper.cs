namespace DevExpress.Xpf.DemoBase.DemoData {
    public static class UriHelper {
        /// <summary>
        /// Joins two parts with "/". Where one part is empty the other comes back unchanged, so
        /// "" and "Grid" give "Grid".
        /// </summary>
        public static string Combine(string path1, string path2) {
            if(string.IsNullOrEmpty(path1))
                return path2;
            if(string.IsNullOrEmpty(path2))
                return path1;
            return path1 + "/" + path2;
        }
    }
}
