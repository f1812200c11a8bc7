/*
 * Holds one product's data as a plain property bag: texts, links, a demo list, a content template
 * and image sources. ProductInfo.Load fills the five image properties and IsAvailableOnline, then
 * walks Demos.Items to load each ProductDemo. ProductInfo.GetFullPath combines Path onto the
 * inherited path, and GetSuffix appends Suffix to the inherited suffix.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;

namespace DevExpress.Xpf.DemoBase.DemoData {
    public class Product {
        string aboutLink;
        string whatsNewLink;
        string id;
        string path;
        XamlList demos;
        DataTemplate mainContent;
        XamlString title;
        XamlString publicTitle;
        XamlString description;
        string suffix;
        bool onlyDownload;

        XamlString keywords;
        /// <summary>
        /// Screenshot and the four icon fields are assigned by ProductInfo.Load, which replaces any
        /// value set earlier.
        /// </summary>
        ImageSource screenshot;
        ImageSource smallIcon;
        ImageSource enlargedSmallIcon;
        ImageSource largeIcon;
        ImageSource mediumIcon;
        
        /// <summary>
        /// Both flags start true, so a product counts as installed and available online until
        /// something sets them false; ProductInfo.Load overwrites IsAvailableOnline with a computed
        /// value.
        /// </summary>
        bool isInstalled = true;
        bool isAvailableOnline = true;
        
        /// <summary>
        /// Demos and Path get starting values so that ProductInfo.Load can enumerate Demos.Items,
        /// and path combination receives an empty string instead of null when no Path is set.
        /// </summary>
        public Product() {
            Demos = new XamlList();
            Path = string.Empty;
        }

        public bool IsAvailableOnline {
            get { return isAvailableOnline; }
            set { isAvailableOnline = value; }
        }
        public bool OnlyDownload {
            get { return onlyDownload; }
            set { onlyDownload = value; }
        }
        public bool IsInstalled {
            get { return isInstalled; }
            set { isInstalled = value; }
        }
        public string AboutLink {
            get { return aboutLink; }
            set { aboutLink = value; }
        }
        public string WhatsNewLink {
            get { return whatsNewLink; }
            set { whatsNewLink = value; }
        }
        public string Id {
            get { return id; }
            set { id = value; }
        }
        public string Path {
            get { return path; }
            set { path = value; }
        }
        public XamlList Demos {
            get { return demos; }
            set { demos = value; }
        }
        public DataTemplate MainContent {
            get { return mainContent; }
            set { mainContent = value; }
        }
        public XamlString Title {
            get { return title; }
            set { title = value; }
        }
        public XamlString PublicTitle {
            get { return publicTitle; }
            set { publicTitle = value; }
        }
        public XamlString Description {
            get { return description; }
            set { description = value; }
        }
        public string Suffix {
            get { return suffix; }
            set { suffix = value; }
        }
        public XamlString Keywords {
            get { return keywords; }
            set { keywords = value; }
        }
        public ImageSource Screenshot {
            get { return screenshot; }
            set { screenshot = value; }
        }
        public ImageSource SmallIcon {
            get { return smallIcon; }
            set { smallIcon = value; }
        }
        public ImageSource EnlargedSmallIcon {
            get { return enlargedSmallIcon; }
            set { enlargedSmallIcon = value; }
        }
        public ImageSource LargeIcon {
            get { return largeIcon; }
            set { largeIcon = value; }
        }
        public ImageSource MediumIcon {
            get { return mediumIcon; }
            set { mediumIcon = value; }
        }
    }
}
