<%@ Application Inherits="ASP.global_asax" ClassName="WPTApplication" Language="C#" %>
