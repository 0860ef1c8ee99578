/* Anonymous rating checks: the e-mail address anonymous users vote with, and their answer to the page's question. */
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

function CheckValidAnswer(input, answer) {
  input.style.backgroundColor = input.value == String(answer) ? '' : '#fdd';
}
