/*
 * Describes one demo of a product: texts, resources, launch and solution strings, its modules, and
 * the namespace prefix mappings used to resolve type names. ContentProperty makes Modules the XAML
 * content, so child elements become modules. ProductDemoInfo.Load stores one small screenshot per
 * ProductDemoInfo key in SmallScreenshots and loads every module. GetType and GetStatic turn a
 * prefixed name into a Type or a static field value by searching Namespaces against the supplied
 * assemblies.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.DemoBase.DemoData {
    [ContentProperty("Modules")]
    public class ProductDemo {
        ResourceDictionary resources;
        string id;
        string path;
        XamlString description;
        DataTemplate mainContent;
        XamlString title;
        XamlString keywords;
        /// <summary>
        /// Keyed by ProductDemoInfo, whose Equals and GetHashCode compare the AllProducts,
        /// Platform, Product and Demo references, so a separately built but equivalent info finds
        /// the same entry.
        /// </summary>
        Dictionary<ProductDemoInfo, ImageSource> smallScreenshots;
        string launch;
        string csSolution;
        string vbSolution;

        List<ProductDemoModule> modules;
        List<Namespace> namespaces;
        bool isAvailableOnline;
        /// <summary>
        /// Unlike Product's flags, both of these start false.
        /// </summary>
        bool isAvailable;
        
        public ProductDemo() {
            smallScreenshots = new Dictionary<ProductDemoInfo, ImageSource>();
            Modules = new List<ProductDemoModule>();
            Namespaces = new List<Namespace>();
            Path = string.Empty;
        }

        public bool IsAvailableOnline {
            get { return isAvailableOnline; }
            set { isAvailableOnline = value; }
        }
        public bool IsAvailable {
            get { return isAvailable; }
            set { isAvailable = value; }
        }
        public ResourceDictionary Resources {
            get { return resources; }
            set { resources = value; }
        }
        public string Id {
            get { return id; }
            set { id = value; }
        }
        public string Path {
            get { return path; }
            set { path = value; }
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
        public Dictionary<ProductDemoInfo, ImageSource> SmallScreenshots {
            get { return smallScreenshots; }
            set { smallScreenshots = value; }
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


        public List<ProductDemoModule> Modules {
            get { return modules; }
            set { modules = value; }
        }

        public List<Namespace> Namespaces {
            get { return namespaces; }
            set { namespaces = value; }
        }

        /// <summary>
        /// Splits the name at the first colon into a prefix and a type name and takes the first
        /// namespace entry with that prefix. It then tries every comma-separated entry of that
        /// entry's Path for each assembly in turn. For example, "loc:Foo" with Path "A.B,A.C" tries
        /// A.B.Foo, then A.C.Foo in the first assembly, before moving to the next assembly. It
        /// throws when there is no colon, no matching prefix or no type found.
        /// </summary>
        public Type GetType(string type, IEnumerable<Assembly> assemblies) {
            int index = type.IndexOf(':');
            if(index < 0) {
                throw new ArgumentOutOfRangeException();
            }
            string prefix = type.Remove(index);
            string typeName = type.Substring(index + 1);
            Namespace ns = null;
            foreach(Namespace item in Namespaces) {
                if(item.Prefix == prefix) {
                    ns = item;
                    break;
                }
            }
            if(ns == null)
                throw new ArgumentOutOfRangeException("type");
            // Entries are not trimmed, so a space after a comma becomes part of the namespace
            // tried.
            string[] paths = ns.Path.Split(',');
            foreach(Assembly assembly in assemblies) {
                foreach(string path in paths) {
                    string fullTypeName = path + "." + typeName;
                    Type result = assembly.GetType(fullTypeName);
                    if(result != null)
                        return result;
                }
            }
            throw new ArgumentException();
        }
        /// <summary>
        /// Splits at the last dot and resolves everything before it, prefix included, through
        /// GetType. For example, "loc:Foo.Bar" reads field Bar of loc:Foo; GetValue(null) reads a
        /// static field, and GetField without binding flags finds public fields only.
        /// </summary>
        public object GetStatic(string path, IEnumerable<Assembly> assemblies) {
            int index = path.LastIndexOf('.');
            if(index < 0) {
                throw new ArgumentOutOfRangeException();
            }
            string fieldName = path.Substring(index + 1);
            string typeName = path.Remove(index);
            Type type = GetType(typeName, assemblies);
            return type.GetField(fieldName).GetValue(null);
        }
    }
}
