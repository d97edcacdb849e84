<%@ Application Inherits="SEP.MvcApplication" Language="C#" %>
