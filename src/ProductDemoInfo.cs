/*
 * Extends the product-level info with one ProductDemo. Loading caches the demo's small screenshot
 * under this info as the key and then loads an info for each module. The full path appends the
 * demo's Path, and equality compares four references, which lets instances serve as dictionary
 * keys.
 */
using System;
using System.Windows.Media;

namespace DevExpress.Xpf.DemoBase.DemoData {
    public class ProductDemoInfo : ProductInfo {
        ProductDemo demo;

        public ProductDemoInfo(bool doLoad) : base(doLoad) { }
        /// <summary>
        /// doLoad is passed up the constructor chain: the parameterless form passes true, while the
        /// full constructor passes false and then assigns all four references itself.
        /// </summary>
        public ProductDemoInfo() : this(true) { }
        public ProductDemoInfo(AllProducts allProducts, ProductPlatform platform, Product product, ProductDemo demo) : this(false) {
            AllProducts = allProducts;
            Platform = platform;
            Product = product;
            Demo = demo;
        }

        public ProductDemo Demo {
            get { return demo; }
            set { demo = value; }
        }
        public ImageSource SmallScreenshot {
            get {
                // Reads the entry that Load added under an equal key; reading it before Load has
                // run throws KeyNotFoundException.
                return Demo.SmallScreenshots[this];
            }
        }

        public override void Load() {
            // Dictionary.Add throws when an equal info has already stored a screenshot for this
            // demo, so Load can succeed only once per demo.
            Demo.SmallScreenshots.Add(this, GetSmallScreenshot(true));
            foreach(ProductDemoModule module in Demo.Modules) {
                new ProductDemoModuleInfo(AllProducts, Platform, Product, Demo, module).Load();
            }
        }
        public override string GetFullPath() {
            return UriHelper.Combine(base.GetFullPath(), Demo.Path);
        }

        public override bool Equals(object obj) {
            if(obj == null || obj.GetType() != typeof(ProductDemoInfo))
                return false;
            ProductDemoInfo o = (ProductDemoInfo)obj;
            return AllProducts == o.AllProducts && Platform == o.Platform && Product == o.Product && Demo == o.Demo;
        }
        public override int GetHashCode() {
            return base.GetHashCode() + Demo.GetHashCode();
        }
        /// <summary>
        /// Both operators throw, so instances must be compared with Equals, as the dictionary does.
        /// </summary>
        public static bool operator ==(ProductDemoInfo info1, ProductDemoInfo info2) {
            throw new NotSupportedException();
        }
        public static bool operator !=(ProductDemoInfo info1, ProductDemoInfo info2) {
            throw new NotSupportedException();
        }
    }
}
