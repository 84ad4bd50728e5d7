using System.Linq;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;

/// <summary>
/// An OpenAccess database context class that allows querying or CRUD operations on mapped classes.
/// Instances of this class represent database sessions and act as a first-level cache for the objects 
/// loaded through them. When a query is issued through a context instance, database values are being 
/// merged with existing objects in that session. This ensures consistency and prevents multiple 
/// representations of the same data. For best performance and resource utilization, dispose context 
/// instances when they are no longer needed.
/// </summary>
public partial class defaultName : global::Telerik.OpenAccess.OpenAccessContext, global::IdefaultNameUnitOfWork   {
    #region Constructors
    
    private static string connectionStringName;
    private static BackendConfiguration backend;
    private static MetadataSource metadataSource;
    
    static defaultName()
    {
        // Unlike EntitiesModel1, no named connection is set here. Only constructors taking a
        // connection argument name a real one.
        connectionStringName = "";
        backend = GetBackendConfiguration();
        // This shares the EntitiesModel1.rlinq resource, so both contexts map the same classes.
        metadataSource = XmlMetadataSource.FromAssemblyResource("EntitiesModel1.rlinq");
    }
    
    public defaultName()
        : base(connectionStringName, backend, metadataSource) {}
    
    public defaultName(string connection)
        : base(connection, backend, metadataSource) {}
    
    public defaultName(BackendConfiguration backendConfiguration)
        : base(connectionStringName, backendConfiguration, metadataSource) {}
    
    public defaultName(string connection, MetadataSource metadataSource)
        : base(connection, backend, metadataSource) {}
    
    public defaultName(string connection, BackendConfiguration backendConfiguration, MetadataSource metadataSource)
        : base(connection, backendConfiguration, metadataSource) {}
    
    #endregion
    
    #region General Info 
    
    /// <summary>
    /// Neither Backend nor ProviderName is set, so the constructors that use the static backend
    /// hand the base an empty configuration. Pass a BackendConfiguration to choose one.
    /// </summary>
    public static BackendConfiguration GetBackendConfiguration()
    {
        return new BackendConfiguration();
    }
    
    #endregion
    
    #region UnitSpecificImplementation
    /// <summary>
    /// These are explicit interface implementations, reachable only through an IUnitOfWork or
    /// IdefaultNameUnitOfWork reference; each forwards unchanged to the context.
    /// </summary>
    void global::Telerik.OpenAccess.IUnitOfWork.Delete(object item)
    {
        base.Delete(item);
    }
    
    void global::Telerik.OpenAccess.IUnitOfWork.SaveChanges()
    {
        base.SaveChanges();
    }
    
    void global::Telerik.OpenAccess.IUnitOfWork.ClearChanges()
    {
        base.ClearChanges();
    }
    
    void global::Telerik.OpenAccess.IUnitOfWork.Add(object item)
    {
        base.Add(item);
    }
    #endregion
    
    #region AdditionalPersistenceMethods
    
    #region IUnitOfWork members
    IQueryable<T> global::Telerik.OpenAccess.IUnitOfWork.GetAll<T>()
    {
        return base.GetAll<T>();
    }
    
    T global::Telerik.OpenAccess.IUnitOfWork.GetObjectByKey<T>(ObjectKey key)
    {
        return base.GetObjectByKey<T>(key);
    }
    #endregion
    
    #endregion
}

public interface IdefaultNameUnitOfWork : global::Telerik.OpenAccess.IUnitOfWork {
}
