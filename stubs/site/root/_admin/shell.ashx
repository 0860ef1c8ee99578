<%@ WebHandler Language="C#" Class="BackEnd.Site.ShellHandler" %>
