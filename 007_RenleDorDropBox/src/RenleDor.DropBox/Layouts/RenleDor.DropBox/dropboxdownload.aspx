<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.DropBox.Layouts.RenleDor.DropBox.dropboxdownload" %>
