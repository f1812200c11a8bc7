namespace DevExpress.Xpf.DemoBase.DemoData {
    /// <summary>
    /// Maps a type prefix to a comma-separated list of CLR namespaces; see ProductDemo.GetType.
    /// </summary>
    public class Namespace {
        string prefix;
        string path;

        public string Prefix {
            get { return prefix; }
            set { prefix = value; }
        }
        public string Path {
            get { return path; }
            set { path = value; }
        }
    }
}
