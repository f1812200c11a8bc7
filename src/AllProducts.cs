/*
 * Loads a catalog of demo products from XAML resources in the demo data assembly. CreateFromXaml
 * reads one resource, splices in the text of any resource named by an INCLUDE comment, parses the
 * result as a ResourceDictionary and takes the AllProducts entry under the given key.
 * AllProducts.Load then wraps each ProductPlatform in a ProductPlatformInfo, whose Load fills the
 * platform's images, loads each product through a ProductInfo and marks the platform installed if
 * any product is. ProductPlatformInfo also rewrites description and title text by dropping
 * sections meant for other platforms and substituting variables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Media;
using System.IO;
using System.Windows.Documents;
using System.Windows.Controls;

namespace DevExpress.Xpf.DemoBase.DemoData {
	/// <summary>
	/// Child elements written inside AllProducts in XAML are added to the Platforms list.
	/// </summary>
	[ContentProperty("Platforms")]
	public class AllProducts {
		public static AllProducts LoadAllProducts() {
			return CreateFromXaml("AllProducts.xaml", "AllProducts");
		}
		public static AllProducts LoadProduct(string path) {
			// The path is a name without extension, so "Grid" becomes "Products/Xpf/Grid.xaml";
			// CreateFromXaml lowercases it before the lookup.
			return CreateFromXaml(string.Format("Products/Xpf/{0}.xaml", path), "AllProducts");
		}
		public static AllProducts CreateFromXaml(string allProductsPath, string resourceDictionaryKey) {
			FlowDocument document = new FlowDocument();
			Stream stream = DemoHelper.GetResourceStream(DemoHelper.DemoDataAssembly, allProductsPath.ToLower(), true);
			using(StreamReader reader = new StreamReader(stream)) {
				StringBuilder text = new StringBuilder(reader.ReadToEnd());
				// Each pass replaces the first "<!--INCLUDE name-->" with the named resource's
				// text, so "a<!--INCLUDE x.xaml-->b" becomes "a", the text of x.xaml, then "b".
				// The search restarts from the start, so included text that has its own markers is
				// expanded too. The loop stops at the first marker that has no closing "-->" and
				// leaves that marker in place. The name is taken verbatim up to "-->", including
				// any spaces.
				while(true) {
					int start = text.ToString().IndexOf("<!--INCLUDE ");
					if(start < 0) break;
					int fileNameStart = start + "<!--INCLUDE ".Length;
					int end = text.ToString().IndexOf("-->", start);
					if(end < 0) break;
					int fileNameEnd = end + "-->".Length;
					string fileName = text.ToString().Substring(fileNameStart, end - fileNameStart);
					Stream fileStream = DemoHelper.GetResourceStream(DemoHelper.DemoDataAssembly, fileName.ToLower(), true);
					using(StreamReader fileReader = new StreamReader(fileStream)) {
						text.Remove(start, fileNameEnd - start);
						text.Insert(start, fileReader.ReadToEnd());
					}
				}
				// The spliced text is encoded back to UTF-8 bytes because XamlReader.Load here
				// reads from a stream.
				Byte[] buffer = System.Text.Encoding.UTF8.GetBytes(text.ToString());
				using(MemoryStream xamlStream = new MemoryStream(buffer)) {
					ResourceDictionary dictionary = (ResourceDictionary)XamlReader.Load(xamlStream);
					AllProducts res = (AllProducts)dictionary[resourceDictionaryKey];
					// Load runs before returning, so callers receive platforms whose images and
					// install flags are already set.
					res.Load();
					return res;
				}
			}
		}
		public AllProducts() {
			Platforms = new List<ProductPlatform>();
		}
		List<ProductPlatform> platforms;
		public List<ProductPlatform> Platforms {
			get { return platforms; }
			set { platforms = value; }
		}
		public void Load() {
			// Each wrapper is built with the constructor that sets doLoad to false, so loading
			// happens only through this explicit call.
			foreach(ProductPlatform platform in Platforms)
				new ProductPlatformInfo(this, platform).Load();
		}
	}
	/// <summary>
	/// doLoad decides whether EndInit calls Load. The parameterless constructor, used by the XAML
	/// parser, sets it to true, so Load runs after all properties are assigned. Wrappers built
	/// around an existing AllProducts pass false.
	/// </summary>
	public abstract class DemoCenterInfo : ISupportInitialize {
		bool doLoad;
		AllProducts allProducts;
		public AllProducts AllProducts {
			get { return allProducts; }
			set { allProducts = value; }
		}
		public DemoCenterInfo(bool doLoad) { this.doLoad = doLoad; }
		public DemoCenterInfo() : this(true) { }
		public DemoCenterInfo(AllProducts allProducts)
			: this(false) {
			AllProducts = allProducts;
		}
		public virtual void Load() {
		}
		public virtual void BeginInit() {
		}
		public virtual void EndInit() {
			if(doLoad)
				Load();
		}
		/// <summary>
		/// This is a null-tolerant comparison: two nulls are equal, and a single null is unequal to
		/// anything.
		/// </summary>
		public static bool Equals(DemoCenterInfo info1, DemoCenterInfo info2) {
			bool null1 = object.ReferenceEquals(info1, null);
			bool null2 = object.ReferenceEquals(info2, null);
			if(null1 && null2) return true;
			if(null1 || null2) return false;
			return info1.Equals(info2);
		}
		/// <summary>
		/// The type must match exactly, so a subclass instance never equals a base instance.
		/// AllProducts is compared by reference.
		/// </summary>
		public override bool Equals(object obj) {
			if(obj == null || obj.GetType() != typeof(DemoCenterInfo))
				return false;
			DemoCenterInfo info = (DemoCenterInfo)obj;
			return object.ReferenceEquals(AllProducts, info.AllProducts);
		}
		public override int GetHashCode() {
			return AllProducts.GetHashCode();
		}
		/// <summary>
		/// Both operators throw, so any comparison must go through Equals.
		/// </summary>
		public static bool operator ==(DemoCenterInfo info1, DemoCenterInfo info2) {
			throw new NotSupportedException();
		}
		public static bool operator !=(DemoCenterInfo info1, DemoCenterInfo info2) {
			throw new NotSupportedException();
		}
	}
	public class ProductPlatformInfo : DemoCenterInfo {
		public ProductPlatformInfo(bool doLoad)
			: base(doLoad) {
		}
		public ProductPlatformInfo() : this(true) {
		}
		public ProductPlatformInfo(AllProducts allProducts, ProductPlatform platform)
			: this(false) {
			AllProducts = allProducts;
			Platform = platform;
		}
		ProductPlatform platform;
		public ProductPlatform Platform {
			get { return platform; }
			set { platform = value; }
		}
		public bool IsOnline {
			get { return false; }
		}
		public override void Load() {
			// The flag is reset and then raised by any installed product, so a platform with no
			// products ends up not installed.
			Platform.IsInstalled = false;
			Platform.Screenshot = GetScreenshot(true);
			Platform.SmallIcon = GetSmallIcon(true);
			Platform.EnlargedSmallIcon = GetEnlargedSmallIcon(true);
			foreach(Product product in Platform.Products) {
				new ProductInfo(AllProducts, Platform, product).Load();
				if(product.IsInstalled)
					Platform.IsInstalled = true;
			}
		}
		public virtual string GetFullPath() {
			return Platform.Path;
		}
		/// <summary>
		/// Platform sections are resolved before variables, so variables inside kept sections are
		/// also replaced.
		/// </summary>
		public virtual string ParseDescription(string description) {
			StringBuilder text = new StringBuilder(description);
			ParsePlatformDependentParts(text);
			ParseVariables(text);
			return text.ToString();
		}
		public string ParseTitle(string title) {
			StringBuilder text = new StringBuilder(title);
			ParseVariables(text);
			return text.ToString();
		}
		/// <summary>
		/// This handles markers of the form "{%Platform.ID%text}". With Id "WPF",
		/// "a{%Platform.WPF%b}c" becomes "abc"; with any other Id it becomes "ac". The first "}"
		/// after the id closes the block, so the kept text can't contain "}". The loop stops at the
		/// first incomplete marker.
		/// </summary>
		void ParsePlatformDependentParts(StringBuilder s) {
			while(true) {
				int start = s.ToString().IndexOf("{%Platform.");
				if(start < 0) break;
				int idEnd = s.ToString().IndexOf("%", start + "{%Platform.".Length);
				if(idEnd < 0) break;
				int end = s.ToString().IndexOf("}", idEnd);
				if(end < 0) break;
				string id = s.ToString().Substring(start + "{%Platform.".Length, idEnd - start - "{%Platform.".Length);
				if(id != Platform.Id)
					s.Remove(start, end - start + 1);
				else {
					// The closing brace is removed first so that the start index stays valid for
					// the second removal.
					s.Remove(end, 1);
					s.Remove(start, idEnd - start + 1);
				}
			}
		}
		void ParseVariables(StringBuilder s) {
			// A null Title is substituted as an empty string.
			s.Replace("%Platform%", Platform.Title == null ? string.Empty : Platform.Title.Content);
			s.Replace("%MarketingVersion%", "v2011 vol 1");
		}
		public ImageSource GetScreenshot(bool useSuffix) {
			return GetImage("Screenshot", useSuffix);
		}
		public ImageSource GetSmallScreenshot(bool useSuffix) {
			return GetImage("SmallScreenshot", useSuffix);
		}
		public ImageSource GetIcon(bool useSuffix) {
			return GetImage("Icon", useSuffix);
		}
		public ImageSource GetSmallIcon(bool useSuffix) {
			return GetImage("SmallIcon", useSuffix);
		}
		public ImageSource GetEnlargedSmallIcon(bool useSuffix) {
			return GetImage("EnlargedSmallIcon", useSuffix);
		}
		public ImageSource GetLargeIcon(bool useSuffix) {
			return GetImage("LargeIcon", useSuffix);
		}
		public ImageSource GetMediumIcon(bool useSuffix) {
			return GetImage("MediumIcon", useSuffix);
		}
		protected virtual string GetSuffix() {
			return Platform.Suffix;
		}
		ImageSource GetImage(string type, bool useSuffix) {
			// The resource name is GetFullPath(), type and suffix joined under "Images". It is
			// lowercased only for the existence check; the image itself is loaded from the
			// unlowered path with a leading slash.
			string suffix = useSuffix ? GetSuffix() : string.Empty;
			string fileName = UriHelper.Combine("Images", GetFullPath() + "." + type + suffix + ".png");
			using(Stream stream = DemoHelper.GetResourceStream(DemoHelper.DemoDataAssembly, fileName.ToLower(), true)) {
				// When the resource is missing, a per-type "Unresolved" image is used instead.
				if(stream == null)
					fileName = "Images/Unresolved." + type + ".png";
				return DemoHelper.GetDemoDataImage("/" + fileName);
			}
		}
		public override bool Equals(object obj) {
			if(obj == null || obj.GetType() != typeof(ProductPlatformInfo))
				return false;
			ProductPlatformInfo info = (ProductPlatformInfo)obj;
			// Two wrappers are equal only when both the AllProducts and the Platform references
			// match.
			return object.ReferenceEquals(AllProducts, info.AllProducts) && object.ReferenceEquals(Platform, info.Platform);
		}
		public override int GetHashCode() {
			// The hash adds the platform's hash to the base hash of AllProducts, matching the two
			// references that Equals checks.
			return base.GetHashCode() + Platform.GetHashCode();
		}
		public static bool operator ==(ProductPlatformInfo info1, ProductPlatformInfo info2) {
			throw new NotSupportedException();
		}
		public static bool operator !=(ProductPlatformInfo info1, ProductPlatformInfo info2) {
			throw new NotSupportedException();
		}
	}
	/// <summary>
	/// Child elements written inside a platform in XAML are added to Products.
	/// </summary>
	[ContentProperty("Products")]
	public class ProductPlatform {
		string aboutLink;
		string buyLink;
		string id;
		string path;
		List<Product> products;
		XamlString description;
		string suffix;
		DataTemplate mainContent;
		XamlString title;
		XamlString keywords;
		ImageSource screenshot;
		ImageSource smallIcon;
		ImageSource enlargedSmallIcon;
		/// <summary>
		/// The default of true holds until ProductPlatformInfo.Load recomputes the flag from the
		/// products.
		/// </summary>
		bool isInstalled = true;
		public bool IsInstalled {
			get { return isInstalled; }
			set { isInstalled = value; }
		}
		public string AboutLink {
			get { return aboutLink; }
			set { aboutLink = value; }
		}
		public string BuyLink {
			get { return buyLink; }
			set { buyLink = value; }
		}
		public string Id {
			get { return id; }
			set { id = value; }
		}
		public string Path {
			get { return path; }
			set { path = value; }
		}
		public List<Product> Products {
			get { return products; }
			set { products = value; }
		}
		public XamlString Description {
			get { return description; }
			set { description = value; }
		}
		public DataTemplate MainContent {
			get { return mainContent; }
			set { mainContent = value; }
		}
		public XamlString Title {
			get { return title; }
			set { title = value; }
		}
		public XamlString Keywords {
			get { return keywords; }
			set { keywords = value; }
		}
		public string Suffix {
			get { return suffix; }
			set { suffix = value; }
		}
		/// <summary>
		/// Path and Suffix start out empty rather than null for platforms whose XAML leaves them
		/// unset.
		/// </summary>
		public ProductPlatform() {
			Products = new List<Product>();
			Path = string.Empty;
			Suffix = string.Empty;
		}
		/// <summary>
		/// Screenshot and the icons below are assigned by ProductPlatformInfo.Load, not read from
		/// XAML.
		/// </summary>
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
	}
}
