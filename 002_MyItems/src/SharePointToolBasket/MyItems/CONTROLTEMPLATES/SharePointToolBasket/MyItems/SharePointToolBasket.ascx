<%@ Control Language="C#" AutoEventWireup="true" Inherits="SharePointToolBasket.MyItems.CONTROLTEMPLATES.SharePointToolBasket.MyItems.SharePointToolBasket, SharePointToolBasket.MyItems" %>
