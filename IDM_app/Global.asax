<%@ Application Codebehind="Global.asax.cs" Inherits="IDM_app.MvcApplication" Language="C#" %>
