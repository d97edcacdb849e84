<%@ Application Inherits="Prg.MvcApplication" Language="C#" %>
