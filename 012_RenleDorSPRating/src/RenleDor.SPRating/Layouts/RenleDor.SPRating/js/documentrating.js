/* Rating client functions: EscapeWCFInputParam (the twin of RenleDor.Helpers.WCFRestStrings.EscapeWCFInputParam,
   for the rating service's path segments) and ApproveComment (the moderator's approve link of the item report). */
function EscapeWCFInputParam(str) {
  return String(str).replace(/@/g, ']^]').replace(/\\/g, '[[[]]]').replace(/\//g, '[|]').replace(/&/g, '[[]]')
    .replace(/:/g, '[^').replace(/\?/g, '[$').replace(/#/g, '[([').replace(/</g, '[)[').replace(/>/g, '[)]');
}

function ApproveComment(ListUrl, LoginName, ItemId, DivId, WebUrl) {
  function approved() {
    document.getElementById(DivId).style.display = 'none';
    var comment = document.getElementById('__' + DivId);
    if (comment) comment.className = 'CommentApproved';
  }
  $.ajax({
    url: WebUrl.replace(/\/$/, '') + '/_vti_bin/RenleDor.SPRating/HighLightPageRating.svc/approvecomment/' + EscapeWCFInputParam(ListUrl) + '/' + LoginName + '/' + ItemId,
    dataType: 'json',
    success: approved,
    error: function (XMLHttpRequest) { if (XMLHttpRequest.status == 200) approved(); else alert(XMLHttpRequest.status); }
  });
}
