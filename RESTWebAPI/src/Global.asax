<%@ Application Codebehind="Global.asax.cs" Inherits="RESTWebAPI.WebApiApplication" Language="C#" %>
