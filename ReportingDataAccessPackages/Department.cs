/*
 * Persistent department entity with four mapped values: a short key, a name, a group name and a
 * modified date. Each public property calls a static get or set helper. The helper either uses the
 * private backing field or, once a state manager is attached, routes the access through that state
 * manager by slot number. The state manager drives the object through ReplaceStateManager,
 * ReplaceFlags, ReplaceField and ProvideField. The static constructor registers the type, its slot
 * table and a factory with the persistence registry, and the slot numbers in the helpers, both
 * switches and the registry array must stay in step.
 */
#pragma warning disable 1591

namespace ReportingDataAccessPackages {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.RT.OID;
    
    
    /// <summary>
    /// Implementing PersistenceCapable is what lets the runtime call the OpenAccessEnhanced members
    /// below; EditorBrowsable(Never) hides them from editor completion, but they stay callable.
    /// </summary>
    public class Department : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        
        /// <summary>
        /// Slot 0 and the identity key: NewObjectIdInstance wraps this value in a ShortIdentity and
        /// CopyKeyFieldsFromObjectId restores it.
        /// </summary>
        private short _departmentID;

        /// <summary>
        /// Never assigned in this class, so it keeps its default of 0 and every slot index below
        /// equals its local number; for example 2 + 0 = 2 selects the modified date.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;

        /// <summary>
        /// Null while the object is transient; the status queries then answer false or null and the
        /// set helpers write straight to the backing fields. Being NonSerialized, it is not carried
        /// into a serialized copy.
        /// </summary>
        [NonSerialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;

        /// <summary>
        /// Set only by ReplaceFlags from the state manager. The get helpers consult the state
        /// manager only when this is above 0, but the set helpers do so whenever it is non-zero, so
        /// a negative value reads the local field yet still sends writes to the state manager.
        /// </summary>
        [NonSerialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;
        
        /// <summary>
        /// Number of persistent slots declared here; the static constructor sets it to 4 and uses
        /// it to size the registry array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;

        /// <summary>
        /// Unlike the other properties, reading the key never goes through the state manager; see
        /// its get helper.
        /// </summary>
        public virtual System.Int16 DepartmentID
        {
            get
            {
                return OpenAccessEnhancedGet_departmentID(this);
            }
            set
            {
                OpenAccessEnhancedSet_departmentID(this, value);
            }
        }
        
        private string _name;

        public virtual System.String Name
        {
            get
            {
                return OpenAccessEnhancedGet_name(this);
            }
            set
            {
                OpenAccessEnhancedSet_name(this, value);
            }
        }
        
        private string _groupName;

        public virtual System.String GroupName
        {
            get
            {
                return OpenAccessEnhancedGet_groupName(this);
            }
            set
            {
                OpenAccessEnhancedSet_groupName(this, value);
            }
        }
        
        private DateTime _modifiedDate;

        public virtual DateTime ModifiedDate
        {
            get
            {
                return OpenAccessEnhancedGet_modifiedDate(this);
            }
            set
            {
                OpenAccessEnhancedSet_modifiedDate(this, value);
            }
        }

        /// <summary>
        /// Used by the registered factory and by both NewInstance overloads; it attaches nothing,
        /// so a new object stays transient until a state manager is set.
        /// </summary>
        public Department()
        {
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent()
        {
            // Without a state manager the object is not tracked, so this check and the ones below
            // report false, or null for the lookups, instead of throwing.
            if (OpenAccessEnhancedStateManager == null) return false;
            return OpenAccessEnhancedStateManager.IsPersistent(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional()
        {
            if (OpenAccessEnhancedStateManager == null) return false;
            return OpenAccessEnhancedStateManager.IsTransactional(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew()
        {
            if (OpenAccessEnhancedStateManager == null) return false;
            return OpenAccessEnhancedStateManager.IsNew(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName)
        {
            if (OpenAccessEnhancedStateManager == null) return false;
            return OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted()
        {
            if (OpenAccessEnhancedStateManager == null) return false;
            return OpenAccessEnhancedStateManager.IsDeleted(this);
        }

        /// <summary>
        /// Does nothing on a transient object, so marking a field dirty before a state manager is
        /// attached has no effect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName)
        {
            if (OpenAccessEnhancedStateManager == null) return;
            OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            if (OpenAccessEnhancedStateManager == null) return null;
            return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
        {
            if (OpenAccessEnhancedStateManager == null) return null;
            return  OpenAccessEnhancedStateManager.GetObjectId(this);
        }      
        
        /// <summary>
        /// Returns the backing field with no loaded check, so the key must already be in the
        /// object; NewInstance(stateManager, id) fills it from the id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static short OpenAccessEnhancedGet_departmentID(Department owner)
    	{
            return owner._departmentID;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_departmentID(Department owner, System.Int16 value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManagerField = owner.OpenAccessEnhancedStateManager;
            if (stateManagerField != null) {
                // With a state manager present, this passes slot 0, the old value and the new one,
                // then returns without writing the field itself. Unlike the other setters, the key
                // setter makes no flags test.
                stateManagerField.SetField<System.Int16>(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner._departmentID, value);
                return;
            }
            // A transient object simply stores the value.
            owner._departmentID = value;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_groupName(Department owner)
    	{
            // Lazy path: when the flags are positive and slot 1 is not yet loaded, the state
            // manager supplies the value, with the current field passed along as an argument.
            // Otherwise the local field is returned.
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManagerField = owner.OpenAccessEnhancedStateManager;
                if (stateManagerField != null) {
                    int indexField = 1 + OpenAccessEnhancedInheritedFieldCount;
                    if (!stateManagerField.IsLoaded(owner, indexField))
                    return stateManagerField.GetStringField(owner, indexField, owner._groupName);
                }
            }
            return owner._groupName;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_groupName(Department owner, System.String value)
        {
            // The write goes through the state manager, with slot 1, the old value and the new
            // one, when the flags are non-zero and a state manager is attached. Only otherwise is
            // the field set locally.
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManagerField = owner.OpenAccessEnhancedStateManager;
                if (stateManagerField != null) {
                    stateManagerField.SetStringField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner._groupName, value);
                    return;
                }
            }
            owner._groupName = value;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static DateTime OpenAccessEnhancedGet_modifiedDate(Department owner)
    	{
            // Same lazy-load rule as the group name getter, here for slot 2 and a DateTime.
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManagerField = owner.OpenAccessEnhancedStateManager;
                if (stateManagerField != null) {
                    int indexField = 2 + OpenAccessEnhancedInheritedFieldCount;
                    if (!stateManagerField.IsLoaded(owner, indexField))
                    return stateManagerField.GetField<System.DateTime>(owner, indexField, owner._modifiedDate);
                }
            }
            return owner._modifiedDate;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_modifiedDate(Department owner, System.DateTime value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManagerField = owner.OpenAccessEnhancedStateManager;
                if (stateManagerField != null) {
                    stateManagerField.SetField<System.DateTime>(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner._modifiedDate, value);
                    return;
                }
            }
            owner._modifiedDate = value;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_name(Department owner)
    	{
            // Slot 3 although Name is declared second: the slot numbers follow the order of the
            // registry array, not the order of the declarations.
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManagerField = owner.OpenAccessEnhancedStateManager;
                if (stateManagerField != null) {
                    int indexField = 3 + OpenAccessEnhancedInheritedFieldCount;
                    if (!stateManagerField.IsLoaded(owner, indexField))
                    return stateManagerField.GetStringField(owner, indexField, owner._name);
                }
            }
            return owner._name;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_name(Department owner, System.String value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManagerField = owner.OpenAccessEnhancedStateManager;
                if (stateManagerField != null) {
                    stateManagerField.SetStringField(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner._name, value);
                    return;
                }
            }
            owner._name = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            // An attached state manager chooses its own successor through ReplacingStateManager,
            // and that result is what gets stored. Only an object with no state manager takes the
            // argument as is.
            if (OpenAccessEnhancedStateManager != null)
                OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            else
                OpenAccessEnhancedStateManager = stateManager;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
        {
            // Subtracts the inherited count to turn a global field number into a local slot. With
            // the count at 0, number 3 loads the name, and any number outside 0 to 3 throws
            // MemberAccessException.
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    // Dereferences the state manager without a null check, so calling this on a
                    // transient object throws NullReferenceException.
                    this._departmentID = OpenAccessEnhancedStateManager.ReplacingField<System.Int16>(this, fieldNumber);
                    break;
                case 1:
                    this._groupName = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 2:
                    this._modifiedDate = OpenAccessEnhancedStateManager.ReplacingField<System.DateTime>(this, fieldNumber);
                    break;
                case 3:
                    this._name = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                default:
                    throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
        {
            // Mirror of ReplaceField, using the same slot numbers: it pushes the current backing
            // value of a slot to the state manager instead of pulling one in.
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    OpenAccessEnhancedStateManager.ProvidedField<System.Int16>(this, fieldNumber, _departmentID);
                    break;
                case 1:
                    OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, _groupName);
                    break;
                case 2:
                    OpenAccessEnhancedStateManager.ProvidedField<System.DateTime>(this, fieldNumber, _modifiedDate);
                    break;
                case 3:
                    OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, _name);
                    break;
                default:
                    throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            if (OpenAccessEnhancedStateManager == null) return;
            OpenAccessEnhancedStateManager.PreSerialize(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags()
        {
            if (OpenAccessEnhancedStateManager == null) {
                return;
            }
            // The flags come only from the state manager. Call this after ReplaceStateManager,
            // because with no state manager it returns and leaves the flags unchanged.
            OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
        {
            // Processes the numbers in array order. An invalid number throws partway through,
            // leaving the earlier slots already replaced, and a null array throws
            // NullReferenceException.
            for (int i = 0; i < fieldNumbers.Length; i++) {
                OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
        {
            // Same order and failure behaviour as ReplaceFields.
            for (int i = 0; i < fieldNumbers.Length; i++) {
                OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
        {
            // Factory delegate handed to RegisterType in the static constructor.
            return new Department();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        static Department()
        {
            // Must equal both the number of registry entries and the number of switch cases, so
            // changing one means changing all three.
            OpenAccessEnhancedSlotCount = 4;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[OpenAccessEnhancedSlotCount];
            // Each entry binds a private field, found by reflection, to its property name, and its
            // array position is its slot number. Renaming a backing field makes GetField return
            // null here. The key entry is the only one with its first flag true, unlike the other
            // three.
            fields[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(Department).GetField("_departmentID", BindingFlags.Instance | BindingFlags.NonPublic), true, false, false, "DepartmentID");
            fields[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(Department).GetField("_groupName", BindingFlags.Instance | BindingFlags.NonPublic), false, true, false, "GroupName");
            fields[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(Department).GetField("_modifiedDate", BindingFlags.Instance | BindingFlags.NonPublic), false, true, false, "ModifiedDate");
            fields[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(Department).GetField("_name", BindingFlags.Instance | BindingFlags.NonPublic), false, true, false, "Name");
            // Registers the type with ShortIdentity as its id class, together with the slot table
            // and the factory.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(global::ReportingDataAccessPackages.Department), typeof(global::Telerik.OpenAccess.RT.OID.ShortIdentity), fields, null, OpenAccessEnhancedCreateInstance);
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterAssembly(new System.Type[] {
                        typeof(Department)});
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            // With the inherited count at its default this gives 4 + 0 = 4.
            return OpenAccessEnhancedSlotCount + OpenAccessEnhancedInheritedFieldCount;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
        {
            // Always throws, because the id is a ShortIdentity; NewObjectIdInstance builds it from
            // the key field instead.
            throw new MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
        {
            // The id must be a ShortIdentity: any other type throws InvalidCastException and a
            // null id throws NullReferenceException. The key is written directly, bypassing the
            // state manager.
            this._departmentID = ((global::Telerik.OpenAccess.RT.OID.ShortIdentity)id).getKey();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            // Builds the id from the key field as it stands; if the key was never set, the id is
            // 0.
            return new global::Telerik.OpenAccess.RT.OID.ShortIdentity(typeof(Department), this._departmentID);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
        {
            // Builds the id from its string form; ShortIdentity decides which strings it accepts.
            return new global::Telerik.OpenAccess.RT.OID.ShortIdentity(typeof(Department), idString);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id)
        {
            Department instance = new Department();
            // Order matters: the state manager must be attached before ReplaceFlags, which returns
            // early without one, and the key is then copied from the id straight into the field.
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            instance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return instance;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            // Same steps as the overload above but without an id, so the key stays 0 until it is
            // set.
            Department instance = new Department();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            return instance;
        }
    }
}

#pragma warning restore 1591
