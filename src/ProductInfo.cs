/*
 * Wraps one Product together with its platform and the AllProducts root, and drives loading down
 * the tree. Load assigns the product's screenshot, icons and online availability, then builds a
 * ProductDemoInfo for each demo and loads it, which in turn loads every module. The product's
 * Suffix is appended to the inherited suffix and its Path to the inherited full path.
 */
using System;

namespace DevExpress.Xpf.DemoBase.DemoData {
    public class ProductInfo : ProductPlatformInfo {
        Product product;

        public ProductInfo(bool doLoad) : base(doLoad) { }
        public ProductInfo() : this(true) { }
        /// <summary>
        /// Passes false for doLoad and then sets the three references itself before any Load call.
        /// </summary>
        public ProductInfo(AllProducts allProducts, ProductPlatform platform, Product product) : this(false) {
            AllProducts = allProducts;
            Platform = platform;
            Product = product;
        }

        public string Description {
            get {
                if(Product.Description != null)
                    return ParseDescription(Product.Description.Content);
                return null;
            }
        }

        public Product Product {
            get { return product; }
            set { product = value; }
        }

        public override void Load() {
            Product.Screenshot = GetScreenshot(true);
            Product.SmallIcon = GetSmallIcon(true);
            Product.EnlargedSmallIcon = GetEnlargedSmallIcon(true);
            Product.LargeIcon = GetLargeIcon(true);
            Product.MediumIcon = GetMediumIcon(true);
            Product.IsAvailableOnline = InstallationPaths.GetProductOnlineAvailable(this);
            // Each demo gets a new info object; because equality is by reference fields, it still
            // matches other infos built from the same objects.
            foreach(ProductDemo demo in Product.Demos.Items) {
                new ProductDemoInfo(AllProducts, Platform, Product, demo).Load();
            }
        }
        protected override string GetSuffix() {
            return base.GetSuffix() + Product.Suffix;
        }
        public override string GetFullPath() {
            return UriHelper.Combine(base.GetFullPath(), Product.Path);
        }

        public override bool Equals(object obj) {
            // The exact type check keeps levels apart: a ProductDemoInfo never equals a
            // ProductInfo, even when both hold the same product.
            if(obj == null || obj.GetType() != typeof(ProductInfo))
                return false;
            ProductInfo o = (ProductInfo)obj;
            return AllProducts == o.AllProducts && Platform == o.Platform && Product == o.Product;
        }
        public override int GetHashCode() {
            // Adds the product's hash to the inherited hash; the demo and module infos each add
            // their own level on top in the same way.
            return base.GetHashCode() + Product.GetHashCode();
        }
        public static bool operator ==(ProductInfo info1, ProductInfo info2) {
            throw new NotSupportedException();
        }
        public static bool operator !=(ProductInfo info1, ProductInfo info2) {
            throw new NotSupportedException();
        }
    }
}
