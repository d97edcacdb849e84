<%@ Application Inherits="GridDemo.MvcApplication" Language="C#" %>
