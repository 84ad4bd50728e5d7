-- Stand-in for the AdventureWorks database on SQL Server, which can't run here: its Department table,
-- with a few of its real rows, for sqlite3.
CREATE TABLE Department (
    DepartmentID smallint NOT NULL PRIMARY KEY,
    Name nvarchar(50) NOT NULL,
    GroupName nvarchar(50) NOT NULL,
    ModifiedDate datetime NOT NULL
);
INSERT INTO Department VALUES (1, 'Engineering', 'Research and Development', '2008-04-30 00:00:00');
INSERT INTO Department VALUES (2, 'Tool Design', 'Research and Development', '2008-04-30 00:00:00');
INSERT INTO Department VALUES (3, 'Sales', 'Sales and Marketing', '2008-04-30 00:00:00');
INSERT INTO Department VALUES (4, 'Marketing', 'Sales and Marketing', '2008-04-30 00:00:00');
INSERT INTO Department VALUES (5, 'Purchasing', 'Inventory Management', '2008-04-30 00:00:00');
