/* Anonymous rating checks: the e-mail address anonymous users vote with, and that their answer to the page's question is a number. */
function ValidateEmailAddress(input) {
  var valid = /^[^@\s]+@[^@\s]+\.[^@\s]+$/.test(input.value);
  input.style.backgroundColor = valid ? '' : '#fdd';
  return valid;
}

function ValidateEmailAddressFromButton(id) {
  var input = document.getElementById(id);
  if (!input) return false;
  if (!ValidateEmailAddress(input)) { alert('Please give a valid e-mail address.'); return false; }
  return true;
}

function CheckValidAnswer(input) {
  input.style.backgroundColor = /^\d+$/.test(input.value) ? '' : '#fdd';
}
