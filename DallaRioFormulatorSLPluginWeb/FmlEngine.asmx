<%@ WebService Language="C#" Class="DallaRio.Formulator.SLPlugin.Web.FmlEngine" %>
