// Stand-in for Revit's elements and parameters (Autodesk.Revit.DB), with only the members
// that the add-ins call. Revit, the host program, isn't here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Windows = -2000014,
        OST_Doors = -2000023,
        OST_Views = -2000279,
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_MARK = -1001203,
        FAMILY_LEVEL_PARAM = -1001352,
        INSTANCE_SCHEDULE_ONLY_LEVEL_PARAM = -1001307,
        VIEW_SCALE = -1005114,
    }

    public class ElementId
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);

        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; private set; }

        public override bool Equals(object obj)
        {
            return obj is ElementId && ((ElementId)obj).IntegerValue == IntegerValue;
        }

        public override int GetHashCode()
        {
            return IntegerValue;
        }

        public override string ToString()
        {
            return IntegerValue.ToString();
        }
    }

    public class Category
    {
        internal Category(BuiltInCategory bic)
        {
            Id = new ElementId((int)bic);
            Name = bic.ToString().Substring(4);
        }

        public ElementId Id { get; private set; }
        public string Name { get; private set; }
    }

    public class Categories
    {
        private readonly Dictionary<BuiltInCategory, Category> cats = new Dictionary<BuiltInCategory, Category>();

        public Category get_Item(BuiltInCategory bic)
        {
            Category c;
            if (!cats.TryGetValue(bic, out c))
                cats[bic] = c = new Category(bic);
            return c;
        }
    }

    public class Settings
    {
        private readonly Categories categories = new Categories();
        public Categories Categories { get { return categories; } }
    }

    public class Definition
    {
        internal Definition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A value of text, integer or element id. Set records the old value in the open transaction,
    /// so that RollBack can restore it; outside a transaction it throws, as Revit does.
    /// </summary>
    public class Parameter
    {
        private readonly Document doc;
        private object value;

        internal Parameter(Document doc, string name, BuiltInParameter bip, object value)
        {
            this.doc = doc;
            Definition = new Definition(name);
            BuiltIn = bip;
            this.value = value;
        }

        public Definition Definition { get; private set; }
        internal BuiltInParameter BuiltIn { get; private set; }
        /// <summary>
        /// Always false in this stub, while Revit reports true for parameters that cannot be
        /// edited, so Command's read-only check never skips a view here.
        /// </summary>
        public bool IsReadOnly { get { return false; } }

        public string AsString() { return value as string; }
        public int AsInteger() { return value is int ? (int)value : 0; }
        public ElementId AsElementId() { return value as ElementId ?? ElementId.InvalidElementId; }

        public bool Set(string text)
        {
            object old = value;
            doc.Changed(() => value = old);
            value = text;
            return true;
        }

        public override string ToString()
        {
            return Definition.Name + "=" + value;
        }
    }

    public class Element
    {
        private readonly List<Parameter> own = new List<Parameter>();
        private readonly Dictionary<string, Parameter> shared = new Dictionary<string, Parameter>();

        internal Element(Document doc, ElementId id)
        {
            Document = doc;
            Id = id;
            LevelId = ElementId.InvalidElementId;
        }

        public Document Document { get; private set; }
        public ElementId Id { get; private set; }
        public string Name { get; internal set; }
        public Category Category { get; internal set; }
        public ElementId LevelId { get; internal set; }

        /// <summary>
        /// Its own parameters, then the shared ones that doc.ParameterBindings binds as instance
        /// parameters to its category.
        /// </summary>
        public IList<Parameter> Parameters
        {
            get
            {
                var list = new List<Parameter>(own);
                if (Category == null)
                    return list;
                foreach (var b in Document.ParameterBindings.bindings)
                {
                    var ib = b.Value as InstanceBinding;
                    if (ib == null || !ib.Categories.Contains(Category))
                        continue;
                    Parameter p;
                    if (!shared.TryGetValue(b.Key, out p))
                        shared[b.Key] = p = new Parameter(Document, b.Key, BuiltInParameter.INVALID, null);
                    list.Add(p);
                }
                return list;
            }
        }

        public Parameter get_Parameter(BuiltInParameter bip)
        {
            return own.FirstOrDefault(p => p.BuiltIn == bip);
        }

        public IList<Parameter> GetParameters(string name)
        {
            return Parameters.Where(p => p.Definition.Name == name).ToList();
        }

        internal void Add(Parameter p)
        {
            own.Add(p);
        }
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(Document doc, ElementId id) : base(doc, id) { }
    }

    public class Level : Element
    {
        internal Level(Document doc, ElementId id) : base(doc, id) { }
    }

    public class View : Element
    {
        internal View(Document doc, ElementId id) : base(doc, id) { }
    }

    public class BoundarySegment
    {
        public ElementId ElementId { get; internal set; }
    }

    public class Reference
    {
        internal Reference(ElementId id)
        {
            ElementId = id;
        }

        public ElementId ElementId { get; private set; }
    }

    /// <summary>
    /// Empty in this stub; Revit's ElementSet is a collection with Insert, Size and enumeration.
    /// </summary>
    public class ElementSet
    {
    }
}
