/*
 * Describes one demo module, together with a DemoVisibility flags enum that says in which hosts
 * the module is shown, marked new, updated or highlighted, and supports right-to-left.
 * ContentProperty makes Keywords the XAML content. The constructor sets defaults: the module is
 * shown and supports right-to-left everywhere, has no new, updated or highlight marks, and both
 * priorities are int.MaxValue. ProductDemoModuleInfo.Load later fills Icon, a default Module
 * string, and missing texts from the demo's resources.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.DemoBase.DemoData {
    /// <summary>
    /// Values combine by bitwise OR, one bit per host: Wpf is Win|XBAP = 3, WithoutXBAP is
    /// Win|SilverLight = 5 and All is 7, so a host is included when its bit is set.
    /// </summary>
    [Flags]
    public enum DemoVisibility {
        None = 0,
        Win = 1,
        XBAP = 2,
        SilverLight = 4,
        Wpf = Win | XBAP,
        WithoutXBAP = Win | SilverLight,
        All = Win | XBAP | SilverLight
    }
    [ContentProperty("Keywords")]
    public class ProductDemoModule {
        public ProductDemoModule() {
            Path = string.Empty;
            Visibility = DemoVisibility.All;
            IsUpdated = DemoVisibility.None;
            IsNew = DemoVisibility.None;
            IsHighlighted = DemoVisibility.None;
            IsNewAndHighlighted = DemoVisibility.None;
            // Unset priorities hold DontCare, int.MaxValue, which no explicitly set int can
            // exceed.
            NewAndUpdatedPriority = DontCare;
            HighlightedPriority = DontCare;
            SupportsRightToLeft = DemoVisibility.All;
        }
        const int DontCare = int.MaxValue;

        string id;
        string path;
        XamlString title;
        /// <summary>
        /// Type reference in prefix:name form; ProductDemoModuleInfo.Load sets it to "local:" plus
        /// Path when it is null or empty.
        /// </summary>
        string module;
        XamlString shortDescription;
        XamlString description;
        XamlString group;
        string launch;
        string csSolution;
        string vbSolution;
        XamlString optionsTopText;
        DemoVisibility visibility;

        XamlString keywords;
        ImageSource icon;
        /// <summary>
        /// Each of these DemoVisibility fields names the hosts for which the mark applies, so a
        /// module can, for example, be new only on SilverLight (4).
        /// </summary>
        DemoVisibility isUpdated;
        DemoVisibility isNew;
        int newAndUpdatedPriority;
        DemoVisibility isHighlighted;
        DemoVisibility isNewAndHighlighted;
        int highlightedPriority;
        /// <summary>
        /// Defaults to All, so right-to-left support is assumed in every host unless it is
        /// narrowed.
        /// </summary>
        DemoVisibility supportsRightToLeft;

        public string Id {
            get { return id; }
            set { id = value; }
        }
        public string Path {
            get { return path; }
            set { path = value; }
        }
        public string Launch {
            get { return launch; }
            set { launch = value; }
        }

        public string CsSolution {
            get { return csSolution; }
            set { csSolution = value; }
        }

        public string VbSolution {
            get { return vbSolution; }
            set { vbSolution = value; }
        }

        public XamlString Title {
            get { return title; }
            set { title = value; }
        }
        public string Module {
            get { return module; }
            set { module = value; }
        }
        public XamlString ShortDescription {
            get { return shortDescription; }
            set { shortDescription = value; }
        }
        public XamlString Description {
            get { return description; }
            set { description = value; }
        }
        public XamlString Group {
            get { return group; }
            set { group = value; }
        }
        public XamlString OptionsTopText {
            get { return optionsTopText; }
            set { optionsTopText = value; }
        }

        public DemoVisibility Visibility {
            get { return visibility; }
            set { visibility = value; }
        }

        public XamlString Keywords {
            get { return keywords; }
            set { keywords = value; }
        }
        public ImageSource Icon {
            get { return icon; }
            set { icon = value; }
        }
        public DemoVisibility IsUpdated {
            get { return isUpdated; }
            set { isUpdated = value; }
        }
        public DemoVisibility IsNew {
            get { return isNew; }
            set { isNew = value; }
        }
        public int NewAndUpdatedPriority {
            get { return newAndUpdatedPriority; }
            set { newAndUpdatedPriority = value; }
        }
        public DemoVisibility IsHighlighted {
            get { return isHighlighted; }
            set { isHighlighted = value; }
        }
        public DemoVisibility IsNewAndHighlighted {
            get { return isNewAndHighlighted; }
            set { isNewAndHighlighted = value; }
        }
        public int HighlightedPriority {
            get { return highlightedPriority; }
            set { highlightedPriority = value; }
        }
        public DemoVisibility SupportsRightToLeft {
            get { return supportsRightToLeft; }
            set { supportsRightToLeft = value; }
        }
    }
}
