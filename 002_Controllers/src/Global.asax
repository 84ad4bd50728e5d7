<%@ Application Codebehind="Model_Class_1/Global.asax.cs" Inherits="ReportingDataAccessPackages.MvcApplication" Language="C#" %>
