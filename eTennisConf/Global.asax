<%@ Application Inherits="eTennisConf.MvcApplication" Language="C#" %>
