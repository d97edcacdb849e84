<%@ Application Inherits="HelloMvc.MvcApplication" Language="C#" %>
