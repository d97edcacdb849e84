<%@ Application Inherits="AjaxForm.MvcApplication" Language="C#" %>
