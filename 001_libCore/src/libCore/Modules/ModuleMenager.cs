/*
 * Discovers plug-in modules in the application's startup folder and sorts them by kind. LoadModule
 * loads each .dll there and, for every type marked with ModuleDescription, creates an instance and
 * wraps it in SingleModule, whose constructor checks it and copies its name, type and visibility.
 * Only modules whose status is OK get this manager as parent and are added to the importer,
 * exporter or database collection according to ModuleType. ModuleCollection gives access by
 * position or by module name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using libCore.Attributes;
using libCore.Settings;

namespace libCore.Modules
{

    /// <summary>
    /// single module description
    /// </summary>
    public class SingleModule
    {
        #region variables
        /// <summary>
        /// instance of module
        /// </summary>
        private IModuleBase instance;
        /// <summary>
        /// instance of module
        /// </summary>
        public IModuleBase Instance
        {
            get { return instance; }
        }

        
        private ModuleStatus _status;
        /// <summary>
        /// current module status
        /// </summary>
        public ModuleStatus Status
        {
            get { return _status; }
        }

        
        /// <summary>
        /// module name
        /// </summary>
        public string ModuleName;
        /// <summary>
        /// module type (import, export...)
        /// </summary>
        public ModuleTypeEnum ModuleType;
        /// <summary>
        /// visible to menu
        /// </summary>
        public ModuleVisibleType VisibleType;

        #endregion

        /// <summary>
        /// contructor
        /// </summary>
        /// <param name="module">object of module</param>
        public SingleModule(object module)
        {
            // Status starts as OK, and the first failing check overwrites it and stops: null gives
            // BadObject, an object not implementing IModuleBase gives NotInheritFromInterface, and
            // visibility None gives NotVisivle.
            _status = ModuleStatus.OK;

            if (module == null)
            {
                _status = ModuleStatus.BadObject;
                return;
            }

            if (!(module is IModuleBase))
            {
                _status = ModuleStatus.NotInheritFromInterface;
                return;
            }
            instance = (IModuleBase)module;
            

            // A module hidden with None keeps its Instance but skips InitFromInstance, so
            // ModuleName, ModuleType and VisibleType stay at their defaults.
            if (instance.ModuleVisibleType  == ModuleVisibleType.None)
            {
                _status = ModuleStatus.NotVisivle;
                return;
            }
            else
            {
                InitFromInstance(instance);
            }
        }


        #region init module
        /// <summary>
        /// init class parameters from class instance
        /// </summary>
        /// <param name="instance">object to target class</param>
        private void InitFromInstance(IModuleBase instance)
        {
            
            ModuleName = instance.ModuleName;
            ModuleType = instance.ModuleType;
            VisibleType = instance.ModuleVisibleType;
               
        }
        #endregion
    }

    /// <summary>
    /// collection of modules
    /// </summary>
    public class ModuleCollection : CollectionBase
    {
        /// <summary>
        /// add new module to list
        /// </summary>
        /// <param name="instance">module defined class</param>
        public void Add(SingleModule instance)
        {
            // Entries are kept in insertion order, and duplicates are allowed.
            List.Add(instance);
        }
        /// <summary>
        /// indexer to module collection
        /// </summary>
        /// <param name="index">index of module</param>
        public SingleModule this[int index]
        {
            get
            {
                return (SingleModule)List[index];
            }
        }
        /// <summary>
        /// indexer to module collection
        /// </summary>
        /// <param name="name">module name</param>
        /// <returns>first module of that name, null if none</returns>
        public SingleModule this[string name]
        {
            get
            {
                // The match uses string equality, which is case-sensitive, so the first module
                // whose name matches exactly is returned.
                foreach (SingleModule module in List)
                {
                    if (module.ModuleName == name)
                        return module;
                }
                return null;
            }
        }
    }


    /// <summary>
    /// modules menager
    /// </summary>
    /// <remarks>
    /// ModuleMenager create and menage all modules in environment
    /// </remarks>
    public class ModuleMenager
    {
        private ModuleCollection importsPlugin = new ModuleCollection();
        public ModuleCollection Importers { get { return this.importsPlugin; } }

        private ModuleCollection exportPlugin = new ModuleCollection();
        public ModuleCollection Exporters { get { return this.exportPlugin; } }

        private ModuleCollection databasePlugin = new ModuleCollection();
        public ModuleCollection DatabasePlugins { get { return this.databasePlugin; } }

        public DataSet ProgramDataSet
        {
            get { return libCore.Settings.GlobalAccessVeriable.ProgramDatabase; }
        }

        public void LoadModule()
        {
            // Only the top level of the startup folder is searched, and files are loaded in the
            // order Directory.GetFiles returns them.
            string[] files = Directory.GetFiles(Application.StartupPath, "*.dll");
            foreach (string file in files)
            {
                LoadModule(file);
            }
        }

        private void LoadModule(string file)
        {

            Assembly DLL = null;
            Type[] NewTypes = null;
            try
            {
                // A failure to load the assembly or list its types skips the file without any
                // message; failures after that point are reported per type.
                DLL = Assembly.LoadFile(file);
                NewTypes = DLL.GetTypes();
            }
            catch (Exception) {  }
            if (DLL == null || NewTypes == null)
                return;
            foreach (Type theType in NewTypes)
            {
                foreach (Attribute att in Attribute.GetCustomAttributes(theType))
                {
                    // Only an attribute whose exact type is ModuleDescription counts, so a
                    // subclass of that attribute is not matched.
                    if (att.GetType() == typeof(ModuleDescription))
                    {
                        object module = null;
                        try
                        {
                            // Creation needs a public parameterless constructor. A failure here,
                            // in SingleModule or in SetParentModuleMenager shows a message naming
                            // the file, and scanning goes on with the remaining attributes and
                            // types.
                            module = Activator.CreateInstance(theType);

                            SingleModule mod = new SingleModule(module);

                            if (mod.Status != ModuleStatus.OK)
                                continue;
                            if (mod.VisibleType == ModuleVisibleType.None)
                                continue;

                            #region set parent module menager
                            // The parent is set before sorting, so a module whose ModuleType is
                            // not listed below still receives this manager but is stored in no
                            // collection.
                            mod.Instance.SetParentModuleMenager(this);
                            #endregion

                            switch (mod.ModuleType)
                            {
                                case ModuleTypeEnum.WorkOnDatabase:
                                case ModuleTypeEnum.Safe:
                                case ModuleTypeEnum.GLOBAL:
                                    this.DatabasePlugins.Add(mod);
                                    break;
                                case ModuleTypeEnum.Export:
                                    this.exportPlugin.Add(mod);
                                    break;
                                case ModuleTypeEnum.Import :
                                case ModuleTypeEnum.ImportPlugin:
                                    this.importsPlugin.Add(mod);
                                    break;
                            }
                        }
                        catch
                        {
                            FileInfo f = new FileInfo(file);
                            MessageBox.Show(string.Format("Błąd podczas ładowania modułu {0}. Musisz zaktualizować moduł" ,f.Name));
                        }
                    }
                }
            }

        }
    }
}
