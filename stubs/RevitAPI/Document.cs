// Stand-in for Revit's document, transactions, collector and shared parameter bindings
// (Autodesk.Revit.DB, .ApplicationServices, .Creation), with only the members that the add-ins
// call. Revit, the host program, isn't here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        internal readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();
        private readonly Settings settings = new Settings();
        private readonly BindingMap bindings;
        /// <summary>What undoes the changes of the open transaction, null when none is open.</summary>
        internal List<Action> undo;

        internal Document(ApplicationServices.Application app)
        {
            Application = app;
            bindings = new BindingMap(this);
        }

        public ApplicationServices.Application Application { get; private set; }
        public Settings Settings { get { return settings; } }
        public BindingMap ParameterBindings { get { return bindings; } }

        public Element GetElement(ElementId id)
        {
            Element e;
            return id != null && elements.TryGetValue(id, out e) ? e : null;
        }

        public Element GetElement(Reference r)
        {
            return GetElement(r.ElementId);
        }

        internal void Changed(Action undoIt)
        {
            if (undo == null)
                throw new InvalidOperationException("Modification outside of a transaction");
            undo.Add(undoIt);
        }
    }

    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
        Failed,
    }

    public class Transaction : IDisposable
    {
        private readonly Document doc;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public Transaction(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// The name is ignored in this stub. In Revit it labels the change in the undo list.
        /// </summary>
        public TransactionStatus Start(string name)
        {
            if (doc.undo != null)
                return TransactionStatus.Failed;
            doc.undo = new List<Action>();
            return status = TransactionStatus.Started;
        }

        /// <summary>
        /// Committing a transaction that was never started only returns its status in this stub,
        /// whereas Revit throws.
        /// </summary>
        public TransactionStatus Commit()
        {
            if (status == TransactionStatus.Started)
            {
                doc.undo = null;
                status = TransactionStatus.Committed;
            }
            return status;
        }

        public TransactionStatus RollBack()
        {
            if (status == TransactionStatus.Started)
            {
                for (int i = doc.undo.Count - 1; i >= 0; i--)
                    doc.undo[i]();
                doc.undo = null;
                status = TransactionStatus.RolledBack;
            }
            return status;
        }

        public void Dispose()
        {
            RollBack();
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> items;

        /// <summary>
        /// This stub lets a collector be iterated with no filter applied, unlike Revit, which
        /// throws until a filter such as OfClass is added.
        /// </summary>
        public FilteredElementCollector(Document doc)
        {
            items = doc.elements.Values;
        }

        public FilteredElementCollector OfClass(Type type)
        {
            items = items.Where(type.IsInstanceOfType);
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory bic)
        {
            items = items.Where(e => e.Category != null && e.Category.Id.IntegerValue == (int)bic);
            return this;
        }

        /// <summary>The stand-in's model holds no element types, so every element stays.</summary>
        public FilteredElementCollector WhereElementIsNotElementType()
        {
            return this;
        }

        public IList<Element> ToElements()
        {
            return items.ToList();
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class CategorySet
    {
        private readonly List<Category> cats = new List<Category>();

        public bool IsEmpty { get { return cats.Count == 0; } }

        public bool Insert(Category c)
        {
            if (Contains(c))
                return false;
            cats.Add(c);
            return true;
        }

        public bool Contains(Category c)
        {
            return cats.Any(x => x.Id.Equals(c.Id));
        }
    }

    public abstract class Binding
    {
    }

    public abstract class ElementBinding : Binding
    {
        internal ElementBinding(CategorySet categories)
        {
            Categories = categories;
        }

        public CategorySet Categories { get; private set; }
    }

    public class InstanceBinding : ElementBinding
    {
        internal InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public class TypeBinding : ElementBinding
    {
        internal TypeBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>
    /// The document's shared parameter bindings, by the definition's name; each change is undone
    /// by RollBack.
    /// </summary>
    public class BindingMap
    {
        private readonly Document doc;
        internal readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>();

        internal BindingMap(Document doc)
        {
            this.doc = doc;
        }

        public bool Contains(Definition d)
        {
            return bindings.ContainsKey(d.Name);
        }

        public bool Insert(Definition d, Binding b)
        {
            return !Contains(d) && Put(d.Name, b);
        }

        public bool ReInsert(Definition d, Binding b)
        {
            return Contains(d) && Put(d.Name, b);
        }

        public bool Remove(Definition d)
        {
            return Contains(d) && Put(d.Name, null);
        }

        private bool Put(string name, Binding b)
        {
            Binding old = bindings.ContainsKey(name) ? bindings[name] : null;
            doc.Changed(() => Set(name, old));
            Set(name, b);
            return true;
        }

        private void Set(string name, Binding b)
        {
            if (b == null)
                bindings.Remove(name);
            else
                bindings[name] = b;
        }
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup()
        {
            Definitions = new List<Definition>();
        }

        public IList<Definition> Definitions { get; private set; }
    }

    public class DefinitionFile
    {
        internal DefinitionFile()
        {
            Groups = new List<DefinitionGroup>();
        }

        public IList<DefinitionGroup> Groups { get; private set; }

        /// <summary>
        /// Reads Revit's tab-separated shared parameter file: "GROUP id name" and
        /// "PARAM guid name datatype datacategory group ..." lines; the rest is left out, and
        /// every parameter is taken as text.
        /// </summary>
        internal static DefinitionFile Read(string path)
        {
            var file = new DefinitionFile();
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split('\t');
                if (f[0] == "GROUP" && f.Length > 1)
                    file.Groups.Add(groups[f[1]] = new DefinitionGroup());
                else if (f[0] == "PARAM" && f.Length > 5 && groups.ContainsKey(f[5]))
                    groups[f[5]].Definitions.Add(new Definition(f[2]));
            }
            return file;
        }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;

    public enum LanguageType
    {
        Unknown = -1,
        English_USA = 0,
        Polish = 13,
    }

    public class Application
    {
        private readonly Creation.Application create = new Creation.Application();

        internal Application(LanguageType language)
        {
            Language = language;
        }

        public LanguageType Language { get; internal set; }
        public string SharedParametersFilename { get; set; }
        public Creation.Application Create { get { return create; } }

        /// <summary>Null when SharedParametersFilename names no file, as in Revit.</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            return File.Exists(SharedParametersFilename) ? DefinitionFile.Read(SharedParametersFilename) : null;
        }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public class Application
    {
        internal Application() { }

        public CategorySet NewCategorySet()
        {
            return new CategorySet();
        }

        public InstanceBinding NewInstanceBinding(CategorySet categories)
        {
            return new InstanceBinding(categories);
        }

        public TypeBinding NewTypeBinding(CategorySet categories)
        {
            return new TypeBinding(categories);
        }
    }
}
