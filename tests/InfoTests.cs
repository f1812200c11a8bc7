/*
 * Exercises the info wrappers built over catalogue objects. The tests cover display text filtered
 * by platform with its variables filled, text left null when unset, joined full paths, which infos
 * count as equal, and when a product is available online. Each test builds plain objects by hand
 * with the helpers instead of loading a catalogue.
 */
using System;
using DevExpress.Xpf.DemoBase.DemoData;
using Xunit;

namespace DemoData.Tests {
    public class InfoTests {
        static XamlString Text(string content) {
            XamlString result = new XamlString();
            result.Content = content;
            return result;
        }
        static ProductPlatform Platform(string id, string title) {
            ProductPlatform platform = new ProductPlatform();
            platform.Id = id;
            // A null title leaves Title unset, which lets the first test see %Platform% filled
            // with nothing.
            if(title != null)
                platform.Title = Text(title);
            return platform;
        }

        [Fact]
        public void DisplayTextKeepsBlocksOfItsPlatformAndFillsVariables() {
            Product product = new Product();
            // A {%Platform.Id%text} block survives only on the platform with that id, %Platform%
            // becomes the platform title and %MarketingVersion% becomes v2011 vol 1, as the
            // asserts below show.
            product.Description = Text("{%Platform.Xpf%Only Xpf. }{%Platform.Sl%Only Sl. }For %Platform% %MarketingVersion%");
            ProductDemoModule module = new ProductDemoModule();
            module.Title = Text("{%Platform.Xpf%x}%Platform%");
            module.Description = product.Description;
            module.ShortDescription = Text("On %Platform%.");
            ProductPlatform xpf = Platform("Xpf", "WPF");
            ProductDemoModuleInfo info = new ProductDemoModuleInfo(new AllProducts(), xpf, product, null, module);
            Assert.Equal("Only Xpf. For WPF v2011 vol 1", new ProductInfo(new AllProducts(), xpf, product).Description);
            Assert.Equal("Only Xpf. For WPF v2011 vol 1", info.Description);
            Assert.Equal("On WPF.", info.ShortDescription);
            // Title fills variables but keeps the block markup exactly as written.
            Assert.Equal("{%Platform.Xpf%x}WPF", info.Title);
            // On Sl the Xpf block drops, and with no title %Platform% turns into nothing, leaving
            // two spaces before the version.
            Assert.Equal("Only Sl. For  v2011 vol 1", new ProductInfo(new AllProducts(), Platform("Sl", null), product).Description);
        }
        [Fact]
        public void DisplayTextIsNullWhereNothingIsSet() {
            ProductPlatform xpf = Platform("Xpf", "WPF");
            // The demo is null here as in the first test, so these infos produce text without any
            // demo.
            ProductDemoModuleInfo info = new ProductDemoModuleInfo(new AllProducts(), xpf, new Product(), null, new ProductDemoModule());
            Assert.Null(new ProductInfo(new AllProducts(), xpf, new Product()).Description);
            Assert.Null(info.Title);
            Assert.Null(info.Description);
            Assert.Null(info.ShortDescription);
        }
        [Fact]
        public void FullPathJoinsPlatformAndProductPaths() {
            Product product = new Product();
            product.Path = "Grid";
            ProductPlatform platform = Platform("Xpf", null);
            Assert.Equal("Grid", new ProductInfo(new AllProducts(), platform, product).GetFullPath());
            platform.Path = "Xpf";
            // Once the platform path is set it comes first, joined to the product path by a slash.
            Assert.Equal("Xpf/Grid", new ProductInfo(new AllProducts(), platform, product).GetFullPath());
        }
        [Fact]
        public void InfosOverTheSameObjectsAreEqual() {
            AllProducts allProducts = new AllProducts();
            ProductPlatform platform = Platform("Xpf", null);
            Product product = new Product();
            ProductInfo info = new ProductInfo(allProducts, platform, product);
            ProductInfo same = new ProductInfo(allProducts, platform, product);
            Assert.True(info.Equals(same));
            Assert.Equal(info.GetHashCode(), same.GetHashCode());
            // Equality follows the wrapped objects and the info type, not just the shared
            // platform.
            Assert.False(info.Equals(new ProductInfo(allProducts, platform, new Product())));
            Assert.False(info.Equals(new ProductDemoModuleInfo(allProducts, platform, product, null, null)));
            Assert.False(info.Equals(new ProductPlatformInfo(allProducts, platform)));
            Assert.True(DemoCenterInfo.Equals(null, null));
            Assert.False(DemoCenterInfo.Equals(info, null));
            Assert.False(DemoCenterInfo.Equals(null, info));
            Assert.True(DemoCenterInfo.Equals(info, same));
            // The == and != operators throw, so infos must be compared with Equals.
            Assert.Throws<NotSupportedException>(() => info == same);
            Assert.Throws<NotSupportedException>(() => info != same);
        }
        [Fact]
        public void DownloadOnlyProductIsNotAvailableOnline() {
            Product product = new Product();
            ProductInfo info = new ProductInfo(new AllProducts(), Platform("Xpf", null), product);
            Assert.True(InstallationPaths.GetProductOnlineAvailable(info));
            // This is set after the info was built and is still seen, so the check reads the
            // product at call time.
            product.OnlyDownload = true;
            Assert.False(InstallationPaths.GetProductOnlineAvailable(info));
        }
    }
}
