/*
 * Locates three assemblies and serves resources from them: the demo and demo-base assemblies are
 * assigned from outside, and the demo-data assembly is the one holding this class. Assigning
 * DemoAssembly or DemoBaseAssembly caches its default namespace. Assigning DemoAssembly also works
 * out IsCSLanguage by scanning its resources. Relative "/Name;component/path" URIs are built from
 * assembly short names and used to load images, and GetResourceStream searches the compiled
 * "Name.g" resource set. URI, type and image lookups read the assigned assemblies, so those are
 * set first.
 */
using System;
using System.Windows.Media;
using System.Reflection;
using System.IO;
using System.Windows.Media.Imaging;
using System.Resources;
using System.Globalization;
using System.Collections;
using System.Windows.Interop;

namespace DevExpress.Xpf.DemoBase.DemoData {
	public static class DemoHelper {
		static Assembly demoBaseAssembly;
		public static Assembly DemoAssembly {
			get { return demoAssembly; }
			set {
				// Stored before SetIsCSLanguage runs, because that method reads DemoAssembly. If
				// the value is null, IsCSLanguage keeps its previous value and the namespace
				// becomes null.
				demoAssembly = value;
				SetIsCSLanguage();
				DemoDefaultNamespace = GetDefaultNamespace(DemoAssembly);
			}
		}
		static Assembly demoAssembly;
		public static Assembly DemoBaseAssembly {
			get { return demoBaseAssembly; }
			set {
				demoBaseAssembly = value;
				DemoBaseDefaultNamespace = GetDefaultNamespace(DemoBaseAssembly);
			}
		}
		public static Assembly DemoDataAssembly { get { return typeof(DemoHelper).Assembly; } }
		/// <summary>
		/// Keeps the full name up to the first ".v". For example, "Foo.v1, Version=..." gives
		/// "Foo".
		/// </summary>
		public static string DemoDataAssemblyShortName { get { return DemoDataAssembly.FullName.Substring(0, DemoDataAssembly.FullName.IndexOf(".v")); } }
		public static string DemoDefaultNamespace {
			get { return demoDefaultNamespace; }
			private set {
				demoDefaultNamespace = value;
			}
		}
		static string demoDefaultNamespace;
		/// <summary>
		/// Recomputed on every read, unlike the demo and base namespaces, which are cached when
		/// their assembly is assigned.
		/// </summary>
		public static string DemoDataDefaultNamespace { get { return GetDefaultNamespace(DemoDataAssembly); } }
		public static string DemoBaseDefaultNamespace {
			get { return demoBaseDefaultNamespace; }
			private set {
				demoBaseDefaultNamespace = value;
			}
		}
		static string demoBaseDefaultNamespace;
		public static bool IsCSLanguage {
			get { return isCSLanguage; }
			private set {
				isCSLanguage = value;
			}
		}
		static bool isCSLanguage;
		static DemoHelper() {
			// Set once, when the class is first used. A browser-hosted application maps to
			// SilverLight and anything else maps to Wpf.
			visibility = BrowserInteropHelper.IsBrowserHosted ? DemoVisibility.SilverLight : DemoVisibility.Wpf;
		}
		static DemoVisibility visibility;
		public static DemoVisibility Visibility { get { return visibility; } }
		public static string GetAssemblyPartialName(Assembly assembly) {
			AssemblyName an = new AssemblyName(assembly.FullName);
			// Gives only the simple name, without version, culture or key, or an empty string if
			// Name is null.
			return an.Name ?? string.Empty;
		}
		public static Uri GetDemoFileUri(string filePath, bool inDemoBase) {
			string assemblyPartialName;
			if(inDemoBase)
				assemblyPartialName = GetAssemblyPartialName(demoBaseAssembly);
			else
				assemblyPartialName = GetAssemblyPartialName(DemoAssembly);
			// With the name "Demo" and the path "/Images/a.png", this yields
			// "/Demo;component/Images/a.png". The path therefore needs its leading slash.
			return new Uri("/" + assemblyPartialName + ";component" + filePath, UriKind.Relative);
		}
		public static Uri GetDemoDataFileUri(string filePath) {
			return new Uri("/" + GetAssemblyPartialName(DemoDataAssembly) + ";component" + filePath, UriKind.Relative);
		}
		public static Type GetDemoType(string name) {
			// Searches the demo, then demo-base, then demo-data assemblies, and the first assembly
			// that defines the name wins. Null means none of them does.
			Type result = DemoAssembly.GetType(name);
			if(result == null)
				result = DemoBaseAssembly.GetType(name);
			if(result == null)
				result = DemoDataAssembly.GetType(name);
			return result;
		}
		public static ImageSource GetImage(string imagePath, bool inDemoBase) {
			Uri uri = GetDemoFileUri(imagePath, inDemoBase);
			// Any exception thrown while constructing the bitmap turns into a null result.
			try {
				return new BitmapImage(uri);
			} catch {
				return null;
			}
		}
		public static ImageSource GetDemoDataImage(string imagePath) {
			Uri uri = GetDemoDataFileUri(imagePath);
			try {
				return new BitmapImage(uri);
			} catch {
				return null;
			}
		}
		/// <summary>
		/// Returns the prefix of the first manifest resource name containing "g.resources",
		/// including its trailing dot ("MyDemo.g.resources" gives "MyDemo."). Returns null when
		/// there is none or the assembly is null.
		/// </summary>
		static string GetDefaultNamespace(Assembly assembly) {
			const string resKeyEnd = "g.resources";
			if(assembly == null)
				return null;
			string[] resourceNames = assembly.GetManifestResourceNames();
			foreach(string resourceName in resourceNames) {
				int index = resourceName.IndexOf(resKeyEnd);
				if(index >= 0) {
					return resourceName.Remove(index);
				}
			}
			return null;
		}
		public static IDictionaryEnumerator GetResourcesEnumerator(Assembly assembly) {
			string assemblyPartialName = GetAssemblyPartialName(assembly);
			// Compiled XAML and loose files live in "Name.g.resources", and ResourceManager adds
			// the ".resources" suffix itself.
			string baseName = assemblyPartialName + ".g";
			ResourceManager rManager = new ResourceManager(baseName, assembly);
			// Reads the invariant set only, creating it if needed and without falling back to
			// parent cultures.
			ResourceSet rSet = rManager.GetResourceSet(CultureInfo.InvariantCulture, true, false);
			return rSet.GetEnumerator();
		}
		public static Stream GetResourceStream(Assembly assembly, string path) {
			return GetResourceStream(assembly, path, false);
		}
		public static Stream GetResourceStream(Assembly assembly, string path, bool exactPath) {
			// Builds a new ResourceManager and scans linearly on every call.
			IDictionaryEnumerator resourceEnumerator = GetResourcesEnumerator(assembly);
			while(resourceEnumerator.MoveNext()) {
				string key = (string)resourceEnumerator.Key;
				// Unless exactPath, any key ending in "/" + path matches, so "a.png" finds
				// "images/a.png". The first match wins.
				if(key == path || (!exactPath && key.EndsWith("/" + path)))
					return resourceEnumerator.Value as Stream;
			}
			return null;
		}
		static void SetIsCSLanguage() {
			const string csExtension = ".cs";
			const string vbExtension = ".vb";
			if(DemoAssembly == null)
				return;
			bool? isCS = null;
			// The first compiled resource key ending in ".cs" or ".vb" decides the language.
			IDictionaryEnumerator resEnumerator = GetResourcesEnumerator(DemoAssembly);
			while(resEnumerator.MoveNext()) {
				string key = (string)resEnumerator.Key;
				if(key.EndsWith(csExtension)) {
					isCS = true;
					break;
				}
				if(key.EndsWith(vbExtension)) {
					isCS = false;
					break;
				}
			}
			// If no compiled resource settles it, the manifest resource names are checked in the
			// same way.
			if(isCS == null) {
				string[] resNames = DemoAssembly.GetManifestResourceNames();
				foreach(string key in resNames) {
					if(key.EndsWith(csExtension)) {
						isCS = true;
						break;
					}
					if(key.EndsWith(vbExtension)) {
						isCS = false;
						break;
					}
				}
			}
			// If neither extension is found anywhere, the result is false.
			IsCSLanguage = (isCS != null && (bool)isCS);
		}
	}
}
