using System.Collections.Generic;
using System.Windows.Markup;

namespace DevExpress.Xpf.DemoBase.DemoData {
    /// <summary>
    /// Text set as element content in XAML: &lt;dd:XamlString&gt;text&lt;/dd:XamlString&gt;.
    /// </summary>
    [ContentProperty("Content")]
    public class XamlString {
        string content;

        public string Content {
            get { return content; }
            set { content = value; }
        }
    }
    /// <summary>
    /// Child elements in XAML go into Items.
    /// </summary>
    [ContentProperty("Items")]
    public class XamlList {
        List<object> items;

        public XamlList() {
            Items = new List<object>();
        }

        public List<object> Items {
            get { return items; }
            set { items = value; }
        }
    }
}
