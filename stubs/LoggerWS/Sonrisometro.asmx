<%-- Stand-in for the back-end Sonrisometro web service. --%>
<%@ WebService Language="C#" Class="LoggerWS.Sonrisometro, LoggerWS" %>
