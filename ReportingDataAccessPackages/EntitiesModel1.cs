/*
 * Data context for department entities. It connects through a named connection string, a shared
 * SQL Server backend setting and mapping metadata read from an embedded resource, and it exposes
 * departments as a queryable set. The unit-of-work members forward to the base context.
 */
#pragma warning disable 1591

namespace ReportingDataAccessPackages {
	using System.Linq;
	using Telerik.OpenAccess;
	using Telerik.OpenAccess.Metadata;
	
	
	public class EntitiesModel1 : OpenAccessContext, IEntitiesModel1UnitOfWork {
		
		private static string connectionStringName = @"AdventureWorksConnection";

		/// <summary>
		/// Static fields are initialized in textual order on first use of the class, so every
		/// constructor that takes no backend argument shares this one configuration object.
		/// </summary>
		private static BackendConfiguration backend = GetBackendConfiguration();
		
		private static MetadataSource metadataSource = XmlMetadataSource.FromAssemblyResource("EntitiesModel1.rlinq");

        public EntitiesModel1() : 
				base(connectionStringName, backend, metadataSource) {
        }
		
		public EntitiesModel1(string connection) : 
				base(connection, backend, metadataSource) {
        }
		
		public EntitiesModel1(BackendConfiguration backendConfiguration) : 
				base(connectionStringName, backendConfiguration, metadataSource) {
        }
		
		/// <summary>
		/// The parameter hides the static field of the same name, so the caller's metadata is used
		/// together with the default backend.
		/// </summary>
		public EntitiesModel1(string connection, MetadataSource metadataSource) : 
				base(connection, backend, metadataSource) {
        }
		
		public EntitiesModel1(string connection, BackendConfiguration backendConfiguration,  MetadataSource metadataSource) : 
				base(connection, backendConfiguration, metadataSource) {
        }

        /// <summary>
        /// Each read of the property calls GetAll&lt;Department&gt; anew.
        /// </summary>
        public IQueryable<Department> Departments { get{ return base.GetAll<Department>();}}
        
        public static BackendConfiguration GetBackendConfiguration() {
            BackendConfiguration config = new BackendConfiguration();
            config.Backend = "MsSql";
            config.ProviderName = "System.Data.SqlClient";
            return config;
		}
		
		#region IUnitOfWork Members
		/// <summary>
		/// These explicit implementations are reached only through the interface, and each one
		/// forwards to the matching base context method.
		/// </summary>
		void IUnitOfWork.Delete(object instance) { base.Delete(instance); }
		void IUnitOfWork.SaveChanges() {base.SaveChanges();}
		void IUnitOfWork.ClearChanges() {base.ClearChanges();}
		void IUnitOfWork.Add(object obj) {base.Add(obj);}
		IQueryable<T> IUnitOfWork.GetAll<T>() {return base.GetAll<T>();}
		T IUnitOfWork.GetObjectByKey<T>(ObjectKey key) {return base.GetObjectByKey<T>(key);}
        #endregion
	}

	public interface IEntitiesModel1UnitOfWork : IUnitOfWork {
	}
}

#pragma warning restore 1591
