using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using ReportingDataAccessPackages;
using Telerik.OpenAccess;
using Xunit;

public class EntitiesModel1Tests {
    private static readonly ObjectKey Engineering = new ObjectKey("ReportingDataAccessPackages.Department", (short)1);
    private static readonly ObjectKey ToolDesign = new ObjectKey("ReportingDataAccessPackages.Department", (short)2);

    // each test on a new database made from stubs/AdventureWorks.sql
    public EntitiesModel1Tests() {
        var setting = ConfigurationManager.ConnectionStrings["AdventureWorksConnection"];
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdventureWorks.sqlite"));
        using (var connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection()) {
            connection.ConnectionString = setting.ConnectionString;
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/AdventureWorks.sql"));
            command.ExecuteNonQuery();
        }
    }

    [Fact]
    public void DepartmentsListsTheRowsAndAnAddedObjectIsSaved() {
        Assert.Equal(new[] { "Engineering", "Tool Design", "Sales", "Marketing", "Purchasing" }, new EntitiesModel1().Departments.Select(d => d.Name));

        IEntitiesModel1UnitOfWork unitOfWork = new EntitiesModel1();
        unitOfWork.Add(new Department { DepartmentID = 17, Name = "Reporting", GroupName = "Research and Development", ModifiedDate = new DateTime(2026, 12, 11) });
        unitOfWork.SaveChanges();

        var saved = new EntitiesModel1().Departments.Single(d => d.DepartmentID == 17);
        Assert.Equal(new object[] { "Reporting", "Research and Development", new DateTime(2026, 12, 11) }, new object[] { saved.Name, saved.GroupName, saved.ModifiedDate });
    }

    [Fact]
    public void SaveChangesUpdatesAndDeletesClearChangesPutsBackAndGetObjectByKeyFindsTheKey() {
        IEntitiesModel1UnitOfWork unitOfWork = new EntitiesModel1();
        var engineering = unitOfWork.GetObjectByKey<Department>(Engineering);
        engineering.Name = "Cleared";
        unitOfWork.Add(new Department { DepartmentID = 18, Name = "Cleared", GroupName = "Cleared" });
        unitOfWork.Delete(unitOfWork.GetObjectByKey<Department>(ToolDesign));
        unitOfWork.ClearChanges();
        Assert.Equal("Engineering", engineering.Name);
        unitOfWork.SaveChanges();
        Assert.Equal(5, new EntitiesModel1().Departments.Count());

        engineering.GroupName = "Manufacturing";
        unitOfWork.Delete(unitOfWork.GetObjectByKey<Department>(ToolDesign));
        unitOfWork.SaveChanges();

        IUnitOfWork next = new EntitiesModel1();
        Assert.Equal("Manufacturing", next.GetObjectByKey<Department>(Engineering).GroupName);
        Assert.Same(next.GetObjectByKey<Department>(Engineering), next.GetAll<Department>().First());
        var missing = Assert.Throws<KeyNotFoundException>(() => next.GetObjectByKey<Department>(ToolDesign));
        Assert.Contains("ReportingDataAccessPackages.Department 2", missing.Message);
    }

    [Fact]
    public void DefaultNameReadsTheSameRowsByTheConnectionName() {
        IdefaultNameUnitOfWork unitOfWork = new defaultName("AdventureWorksConnection");
        Assert.Equal(new EntitiesModel1().Departments.Select(d => d.Name), unitOfWork.GetAll<Department>().Select(d => d.Name));
    }
}
