/*
 * Binds definitions from a shared parameter file to built-in categories of a document, as instance
 * or type parameters. The four load overloads only wrap a single category in an array or pass null
 * as the name, then call load_shared_parameters. That method builds one binding covering all the
 * categories and applies it to each matching definition of each group in the file. It returns
 * false when the file is missing or anything inside its try throws.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.IO;
namespace SoltaDex.Revit.Tools
{
    public static class SharedParameters
    {
        public static bool load(Document doc, BuiltInCategory target, string path, bool type)
        {
            return load_shared_parameters(doc, new BuiltInCategory[] { target }, path, null, type);
        }
        public static bool load(Document doc, BuiltInCategory target, string path, string name, bool type)
        {
            return load_shared_parameters(doc, new BuiltInCategory[] { target }, path, name, type);
        }
        public static bool load(Document doc, BuiltInCategory[] targets, string path, bool type)
        {
            return load_shared_parameters(doc, targets, path, null, type);
        }
        public static bool load(Document doc, BuiltInCategory[] targets, string path, string name, bool type)
        {
            return load_shared_parameters(doc, targets, path, name, type);
        }
        /// <summary>
        /// A null name selects every definition in every group, otherwise only those whose name
        /// matches exactly; type true makes a type binding, false an instance binding.
        /// </summary>
        private static bool load_shared_parameters(Document doc, BuiltInCategory[] targets, string path, string name, bool type)
        {
            if (!File.Exists(path))
                return false;
            var app = doc.Application;
            var creater = app.Create;
            // The application's shared parameter file setting is left pointing at path after the
            // method returns.
            app.SharedParametersFilename = path;

            DefinitionFile dFile = app.OpenSharedParameterFile();
            // The category lookups run outside the try, so an exception from them reaches the
            // caller instead of becoming false.
            CategorySet categories = creater.NewCategorySet();
            foreach(BuiltInCategory target in targets)
                categories.Insert(doc.Settings.Categories.get_Item(target));
            List<Definition> parameterDefinitions = new List<Definition>();
            try
            {
                Binding binding = (!type) ? (Binding)creater.NewInstanceBinding(categories)
                : creater.NewTypeBinding(categories);
                foreach (DefinitionGroup dG in dFile.Groups)
                {
                    parameterDefinitions.Clear();
                    foreach (Definition d in dG.Definitions)
                        if (name != null && d.Name == name || name == null)
                            parameterDefinitions.Add(d);
                    parameterDefinitions.Sort((d1, d2) => d1.Name.CompareTo(d2.Name));
                    foreach (Definition d in parameterDefinitions)
                    {
                        // Only an empty targets array leaves the set empty; then the matching
                        // definitions lose their binding instead of getting one.
                        if (categories.IsEmpty)
                        {
                            doc.ParameterBindings.Remove(d);
                        }
                        else if (doc.ParameterBindings.Contains(d))
                        {
                            // An existing binding is replaced, so a definition bound per instance
                            // becomes a type binding when type is true.
                            doc.ParameterBindings.ReInsert(d, binding);
                        }
                        else
                        {
                            doc.ParameterBindings.Insert(d, binding);
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Bindings made before the failure are not undone here; Command rolls back its
                // transaction when it gets false.
                return false;
            }
            return true;
        }
    }
}
