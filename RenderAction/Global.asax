<%@ Application Inherits="RenderAction.MvcApplication" Language="C#" %>
