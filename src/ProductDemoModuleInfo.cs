/*
 * Extends the demo info with one ProductDemoModule. Load assigns the module icon, defaults Module
 * to "local:" plus Path, and fills a missing Title, Description or ShortDescription from the
 * demo's resource dictionary, using keys built from Path. The string properties return the parsed
 * text or null. The full path appends the module's Path, and equality adds the module reference to
 * the demo-level comparison.
 */
using System;

namespace DevExpress.Xpf.DemoBase.DemoData {
    public class ProductDemoModuleInfo : ProductDemoInfo {
        ProductDemoModule module;

        public ProductDemoModuleInfo(bool doLoad) : base(doLoad) { }
        public ProductDemoModuleInfo() : this(true) { }
        public ProductDemoModuleInfo(AllProducts allProducts, ProductPlatform platform, Product product, ProductDemo demo, ProductDemoModule module) : this(false) {
            AllProducts = allProducts;
            Platform = platform;
            Product = product;
            Demo = demo;
            Module = module;
        }

        public ProductDemoModule Module {
            get { return module; }
            set { module = value; }
        }

        public override void Load() {
            Module.Icon = GetIcon(false);
            // For example, Path "Grid" with no Module gives "local:Grid", which
            // ProductDemo.GetType resolves through the namespace entry with prefix local.
            if(string.IsNullOrEmpty(Module.Module))
                Module.Module = "local:" + Module.Path;
            if(Demo.Resources != null) {
                if(Module.Description == null) {
                    // A missing key yields null, and as turns any non-XamlString into null, so
                    // Description can stay null. For example, Path "Grid" reads the key
                    // "GridDescription".
                    Module.Description = Demo.Resources[Module.Path + "Description"] as XamlString;
                }
                if(Module.ShortDescription == null) {
                    string key = Module.Path + "ShortDescription";
                    // Unlike the other two lookups, this one checks Contains and then casts
                    // directly, so a present entry that is not a XamlString throws
                    // InvalidCastException instead of yielding null.
                    if(Demo.Resources.Contains(key))
                        Module.ShortDescription = (XamlString)Demo.Resources[key];
                }
                if(Module.Title == null) {
                    Module.Title = Demo.Resources[Module.Path + "Title"] as XamlString;
                }
            }
        }

        public string Title {
            get {
                // The title goes through ParseTitle, while both descriptions go through
                // ParseDescription.
                if(Module.Title != null)
                    return ParseTitle(Module.Title.Content);
                return null;
            }
        }
        public string Description {
            get {
                if(Module.Description != null)
                    return ParseDescription(Module.Description.Content);
                return null;
            }
        }
        public string ShortDescription {
            get {
                if(Module.ShortDescription != null)
                    return ParseDescription(Module.ShortDescription.Content);
                return null;
            }
        }

        public override string GetFullPath() {
            return UriHelper.Combine(base.GetFullPath(), Module.Path);
        }

        public override bool Equals(object obj) {
            if(obj == null || obj.GetType() != typeof(ProductDemoModuleInfo))
                return false;
            ProductDemoModuleInfo o = (ProductDemoModuleInfo)obj;
            return AllProducts == o.AllProducts && Platform == o.Platform && Product == o.Product && Demo == o.Demo && Module == o.Module;
        }
        public override int GetHashCode() {
            return base.GetHashCode() + Module.GetHashCode();
        }
        public static bool operator ==(ProductDemoModuleInfo info1, ProductDemoModuleInfo info2) {
            throw new NotSupportedException();
        }
        public static bool operator !=(ProductDemoModuleInfo info1, ProductDemoModuleInfo info2) {
            throw new NotSupportedException();
        }
    }
}
