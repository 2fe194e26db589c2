<%@ Application Inherits="OSP.MvcApplication" Language="C#" %>
