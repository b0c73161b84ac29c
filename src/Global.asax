<%@ Application Codebehind="Global.asax.cs" Inherits="EAD_FINAL.MvcApplication" Language="C#" %>
