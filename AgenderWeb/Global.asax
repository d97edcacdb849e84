<%@ Application Inherits="AgenderWeb.MvcApplication" Language="C#" %>
