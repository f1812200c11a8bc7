/*
 * Loads the product catalogue and prints it as an indented tree. It loads either the one product
 * named by the first command-line argument or every product. Each platform id is followed by its
 * products' ids and descriptions, each demo's id, and each module's title, short description and
 * description. The text comes from ProductInfo and ProductDemoModuleInfo objects built over the
 * loaded catalogue and the enclosing objects.
 */
using System;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DemoData.Example {
    /// <summary>
    /// Prints the catalogue: every product, or only the one named on the command line.
    /// </summary>
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            // Only args[0] is read; any further arguments are ignored.
            AllProducts allProducts = args.Length > 0 ? AllProducts.LoadProduct(args[0]) : AllProducts.LoadAllProducts();
            foreach(ProductPlatform platform in allProducts.Platforms) {
                Console.WriteLine(platform.Id);
                foreach(Product product in platform.Products) {
                    Console.WriteLine("  " + product.Id + ": " + new ProductInfo(allProducts, platform, product).Description);
                    foreach(ProductDemo demo in product.Demos.Items) {
                        Console.WriteLine("    " + demo.Id);
                        foreach(ProductDemoModule module in demo.Modules) {
                            ProductDemoModuleInfo info = new ProductDemoModuleInfo(allProducts, platform, product, demo, module);
                            Console.WriteLine("      " + info.Title + ": " + info.ShortDescription);
                            Console.WriteLine("        " + info.Description);
                        }
                    }
                }
            }
        }
    }
}
