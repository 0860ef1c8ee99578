/* Stand-in for the jQuery corner plugin: $(...).corner(effect) rounds the element's corners. */
$.fn.corner = function (effect) { return this.each(function () { this.style.borderRadius = '10px'; }); };
