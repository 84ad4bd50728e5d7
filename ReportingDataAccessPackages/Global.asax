<%@ Application Codebehind="Global.asax.cs" Inherits="ReportingDataAccessPackages.MvcApplication" Language="C#" %>
