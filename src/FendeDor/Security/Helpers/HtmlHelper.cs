/*
 * Builds the fixed HTML text that wraps generated pages, and reads text files into one string.
 * getHtmlPrefix returns a doctype, a head holding one large embedded style sheet, and an opening
 * body tag. getHtmlPostfix returns the closing tags, so text placed between the two results forms
 * a complete document. readFileLineByLine joins a file's lines, optionally quote-escaped, each
 * wrapped in caller-given text. No method reads or writes shared state, so the three can be called
 * in any order and any number of times.
 */
using System.IO;
using System.Text;

namespace FendeDor.Security.Helpers
{
    /// <summary>
    /// Has no fields and no constructor logic. Each call builds and returns a new string from its
    /// arguments and string literals alone, so no result depends on an earlier call on this or
    /// another instance.
    /// </summary>
    class HtmlHelper
    {
        /// <summary>
        /// Produces everything from the doctype through the opening body tag as a single line of
        /// text. Each fragment goes through Trim and is appended with no separator, so indentation
        /// and trailing spaces vanish and fragments butt together: "#loading {  " then "
        /// position:absolute;" becomes "#loading {position:absolute;". CSS and HTML need no
        /// whitespace between these tokens, so the rules still parse, but the result holds no line
        /// breaks. The body element is left open for the caller's content.
        /// </summary>
        public string getHtmlPrefix()
        {
            // Starts empty and grows by plain string concatenation. Each += creates a new string,
            // and the value after the last fragment, "<body>", is returned unchanged.
            var whtml = "";
            // The doctype selects standards mode, in which box sizes and percentage heights follow
            // the CSS rules in this sheet as written.
            whtml += "<!DOCTYPE html>".Trim();
            whtml += "<html lang=\"en\">".Trim();
            whtml += "<head>".Trim();
            // The charset declaration tells the browser how to decode the page's bytes. It does
            // not change how this C# string is encoded when written out, so whatever writes the
            // result has to use the same encoding for non-ASCII text to show correctly.
            whtml += "        <meta charset=\"UTF-8\">".Trim();
            whtml += "        <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\">".Trim();
            whtml += "        <meta http-equiv=\"X-UA-Compatible\" content=\"ie=edge\">".Trim();
            whtml += "        <title>Document</title>".Trim();
            // Fragments such as "" and "  " trim to the empty string and add nothing to the
            // output. The blank entries in this list only separate rules for someone reading the
            // C# source.
            whtml += "".Trim();
            // Everything from here to the closing style tag forms one embedded style sheet, so the
            // page needs no separate stylesheet request. Relative image URLs further down, such as
            // '../images/icons/ham-button.png', are still resolved against the page's own address,
            // so those files must sit at that relative location for the icons to appear.
            whtml += "        <style>".Trim();
            whtml += "  ".Trim();
            // A full-size overlay: absolute at top and left 0 with 100% width and height covers
            // its positioned container, and z-index 1000 lifts it above ordinary content. Opacity
            // .8 lets 20% of what is underneath show through. It starts hidden with display none
            // and appears only when something changes its display.
            whtml += "#loading {  ".Trim();
            whtml += "    position:absolute;".Trim();
            whtml += "    top:0;".Trim();
            whtml += "    left:0;".Trim();
            whtml += "    width:100%;".Trim();
            whtml += "    height:100%;".Trim();
            whtml += "    z-index:1000;".Trim();
            whtml += "    background-color:#d1d1d1;".Trim();
            whtml += "    opacity: .8;".Trim();
            whtml += "    display: none;".Trim();
            whtml += " }".Trim();
            whtml += "".Trim();
            // left and top 50% put the element's top-left corner at the centre of its positioned
            // container, and the negative margins pull it back by half its size. For a 64px image
            // in a 400px-wide container, 50% is 200px, and minus 32px gives a left edge of 168px.
            // The image then spans 168 to 232, so its centre lands on 200.
            whtml += ".ajax-loader {".Trim();
            whtml += "    position: absolute;".Trim();
            whtml += "    left: 50%;".Trim();
            whtml += "    top: 50%;".Trim();
            whtml += "    margin-left: -32px; /* -1 * image width / 2 */".Trim();
            whtml += "    margin-top: -32px;  /* -1 * image height / 2 */".Trim();
            whtml += "    display: block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // A single line of text gets a 48px-tall line box, which centres it vertically in a
            // bar of that height. The text is white, and this rule sets no background of its own.
            whtml += ".o365cs-nav-brandingText{".Trim();
            whtml += "    line-height:48px;".Trim();
            whtml += "    display:inline-block;".Trim();
            whtml += "    font-family:\"SegoeUI-SemiLight-final\",\"Segoe UI SemiLight\",\"Segoe UI WPC Semilight\",\"Segoe UI\",Segoe,Tahoma,Helvetica,Arial,sans-serif;".Trim();
            whtml += "    font-size:22px;".Trim();
            whtml += "    -webkit-font-smoothing:antialiased;".Trim();
            whtml += "    color:white;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Only the hover rule carries the transition. When the pointer enters, the colour
            // fades over 200ms. When it leaves, the transition in force is the plain state's,
            // which has none, so the colour snaps back at once. The three transition lines set the
            // same property: two with vendor prefixes and one with the standard name. A browser
            // uses the last of them it understands.
            whtml += ".sharkbutton { ".Trim();
            whtml += "    background-color: #0078d7;".Trim();
            whtml += "}".Trim();
            whtml += ".sharkbutton:hover { ".Trim();
            whtml += "    background-color: #0e4f86;".Trim();
            whtml += "    -webkit-transition: background-color 200ms linear;".Trim();
            whtml += "    -ms-transition: background-color 200ms linear;".Trim();
            whtml += "    transition: background-color 200ms linear;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // These pseudo-elements only affect engines that implement the -webkit-scrollbar
            // family; other engines ignore them and draw default scrollbars. The thumb has a 6px
            // white border inside an 18px-wide bar, so the visible grey part is 18 − 2×6 = 6px
            // wide, and its 9px radius, half of 18, rounds the ends. The arrow buttons are hidden
            // with display none and zero height.
            whtml += "::-webkit-scrollbar {".Trim();
            whtml += "    height: 18px;".Trim();
            whtml += "    width: 18px;".Trim();
            whtml += "}".Trim();
            whtml += "::-webkit-scrollbar-button {".Trim();
            whtml += "    background-color: #fff;".Trim();
            whtml += "    background-repeat: no-repeat;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    display: none;".Trim();
            whtml += "    height: 0;".Trim();
            whtml += "}".Trim();
            whtml += "::-webkit-scrollbar-corner {".Trim();
            whtml += "    background-color: #fff;".Trim();
            whtml += "}".Trim();
            // The hover rule is declared before the plain thumb rule, but it is more specific
            // (pseudo-class on top of pseudo-element), so its darker #98a3a6 still wins while the
            // pointer is over the thumb.
            whtml += "::-webkit-scrollbar-thumb:hover {".Trim();
            whtml += "    border-radius: 9px;".Trim();
            whtml += "    border: solid 6px #fff;".Trim();
            whtml += "    background-color: #98a3a6;".Trim();
            whtml += "}".Trim();
            whtml += "::-webkit-scrollbar-thumb {".Trim();
            whtml += "    border-radius: 9px;".Trim();
            whtml += "    border: solid 6px #fff;".Trim();
            whtml += "    background-color: #c8c8c8;".Trim();
            whtml += "}".Trim();
            whtml += "::-webkit-scrollbar-track {".Trim();
            whtml += "    background-color: #fff;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            // The five topbanner rows share the #DEECF9 background and step through font sizes of
            // 42, 16, 14, 12 and 14px. Row 1 uses white text, rows 2 to 4 use dark red #A50000,
            // and row 5 sets no colour, so it takes whatever colour it inherits from its
            // ancestors.
            whtml += "/* Banner row 1 */".Trim();
            whtml += ".topbanner {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 42px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "    color      : #ffffff;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Banner row 2 */".Trim();
            whtml += ".topbanner2 {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "    color      : #A50000;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Banner row 3 */".Trim();
            whtml += ".topbanner3 {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 14px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "    color      : #A50000;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Banner row 4, including icon toolbar */".Trim();
            whtml += ".topbanner4 {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 12px;".Trim();
            whtml += "    font-weight: normal;".Trim();
            whtml += "    color      : #A50000;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Banner row 5 */".Trim();
            whtml += ".topbanner5 {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 14px;".Trim();
            whtml += "    font-weight: normal;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The menu classes pair a background with a size and weight. The plain variants use
            // the same #DEECF9 tone as the banners, while the small variants and menulight switch
            // to warmer tones. menuheader2 appears again in the grouped Header2 rule further down.
            // Both rules give 14px bold, so they agree there; that later rule adds black text, and
            // this one supplies the background.
            whtml += "/* Menu banner */".Trim();
            whtml += ".menubanner {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 24px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Menu header */".Trim();
            whtml += ".menuheader {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 20px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Menu body */".Trim();
            whtml += ".menubody {".Trim();
            whtml += "    background : #DEECF9;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Menu header (small) */".Trim();
            whtml += ".menuheader2 {".Trim();
            whtml += "    background : #F4F0EC;".Trim();
            whtml += "    font-size  : 14px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Menu body (small) */".Trim();
            whtml += ".menubody2 {".Trim();
            whtml += "    background : #F4F0EC;".Trim();
            whtml += "    font-size  : 12px;".Trim();
            whtml += "    font-weight: normal;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* Lighter version of menu body */".Trim();
            whtml += ".menulight {".Trim();
            whtml += "    background : #efdfcf;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: normal;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Column classes for the white/black list table: light grey, near-black #3a3a3a and
            // dark red backgrounds respectively, all at 16px bold.
            whtml += "/* \"Whitelist\" column in W/B list */".Trim();
            whtml += ".whitelist {".Trim();
            whtml += "    background : #dddddd;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* \"Blacklist\" column in W/B list */".Trim();
            whtml += ".blacklist {".Trim();
            whtml += "    background : #3a3a3a;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* \"Remove\" column in W/B list */".Trim();
            whtml += ".remove {".Trim();
            whtml += "    background : #a50000;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            // The message-category styles are split into two passes. These grouped rules set only
            // size, weight and colour for every category at once, and the per-category blocks
            // under the Colors heading set only backgrounds. Because the two passes touch
            // different properties, both apply to the same element. A new category needs its class
            // name added to each group here and a background block of its own below.
            whtml += "/** Default Sizes, weights etc...".Trim();
            whtml += "*/".Trim();
            whtml += "/** Banners */".Trim();
            whtml += ".spambanner, .suspected_spambanner, .virusbanner, .wlbanner, .blbanner, .fpbanner, .fnbanner, .hambanner, .suspected_hambanner, .bad_headerbanner, .banned_filebanner, .oversizedbanner, .userbanner {".Trim();
            // Fragments starting with a tab lose it as well, since Trim removes all leading and
            // trailing white space, not just spaces.
            whtml += "\tfont-size: 20px;".Trim();
            whtml += "\tfont-weight: bold;".Trim();
            whtml += "\tcolor: #000000;".Trim();
            whtml += "}".Trim();
            whtml += "/** Header */".Trim();
            whtml += ".spamheader, .suspected_spamheader, .virusheader, .wlheader, .blheader, .fpheader, .fnheader, .hamheader, .suspected_hamheader, .bad_headerheader, .banned_fileheader, .oversizedheader, .userheader, .mailheader, .spamreportheader {".Trim();
            whtml += "\tfont-size: 14px;".Trim();
            // This declaration has no trailing semicolon. CSS allows that before a closing brace,
            // so after concatenation "color: #000000}" still ends the rule correctly.
            whtml += "\tcolor: #000000".Trim();
            whtml += "}".Trim();
            whtml += "/** Tove */".Trim();
            // A 9px text pair: the header variant differs from the plain report class only by
            // being bold.
            whtml += ".spamreportheader1 {".Trim();
            whtml += "\tfont-weight: bold;".Trim();
            whtml += "\tfont-size: 9px;".Trim();
            whtml += "\tcolor: #000000".Trim();
            whtml += "}".Trim();
            whtml += ".spamreport1 {".Trim();
            whtml += "\tfont-size: 9px;".Trim();
            whtml += "\tcolor: #000000".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "/** Header2 */".Trim();
            // The Header2 variants share 14px bold black text. Together with the Header group
            // above, each category gets two header styles: for example, spamheader at 14px with no
            // weight set, and spamheader2 at 14px bold.
            whtml += ".menuheader2, .spamheader2, .suspected_spamheader2, .virusheader2, .wlheader2, .blheader2, .fpheader2, .fnheader2, .hamheader2, .suspected_hamheader2, .bad_headerheader2, .banned_fileheader2, .oversizedheader2 {".Trim();
            whtml += "\tfont-size: 14px;".Trim();
            whtml += "\tfont-weight: bold;".Trim();
            whtml += "\tcolor: #000000;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/**Tove */".Trim();
            whtml += ".menuheader3 {".Trim();
            whtml += "\tfont-size: 11px;".Trim();
            whtml += "\tfont-weight: bold;".Trim();
            whtml += "\tcolor: #000000;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** Body */".Trim();
            // Body, Body_alt, Body2 and Body3 differ only in type: 12px normal, 14px normal, 12px
            // normal and 14px bold. Each category that has body2 and body3 lists them with its
            // plain body in its colour block below, giving all three the same background. Body and
            // Body2 therefore look alike.
            whtml += ".spambody, .suspected_spambody, .virusbody, .wlbody, .blbody, .fpbody, .fnbody, .hambody, .suspected_hambody, .bad_headerbody, .banned_filebody, .oversizedbody, .userbody {".Trim();
            whtml += "\tfont-weight: normal;".Trim();
            whtml += "\tfont-size: 12px;".Trim();
            whtml += "\tcolor: #000000;".Trim();
            whtml += "}".Trim();
            whtml += "/** Body_alt */".Trim();
            // Only five categories have an _alt body class, and each _alt gets #FFFFFF below. For
            // four of them the plain body is also #FFFFFF, so the _alt class changes only the
            // size, from 12px to 14px. The virus category is the exception, since its plain body
            // has background none, which is transparent.
            whtml += ".suspected_spambody_alt, .virusbody_alt, .hambody_alt, .bad_headerbody_alt, .banned_filebody_alt {".Trim();
            whtml += "\tfont-size: 14px;".Trim();
            whtml += "\tfont-weight: normal;".Trim();
            whtml += "\tcolor: #000000;".Trim();
            whtml += "}".Trim();
            whtml += "/** Body2 */".Trim();
            whtml += ".spambody2, .suspected_spambody2, .virusbody2, .wlbody2, .blbody2, .fpbody2, .fnbody2, .hambody2, .suspected_hambody2, .bad_headerbody2, .banned_filebody2, .oversizedbody2 {".Trim();
            whtml += "\tfont-size: 12px;".Trim();
            whtml += "\tfont-weight: normal;".Trim();
            whtml += "\tcolor: #000000;".Trim();
            whtml += "}".Trim();
            whtml += "/** Body3 */".Trim();
            whtml += ".spambody3, .suspected_spambody3, .virusbody3, .wlbody3, .blbody3, .fpbody3, .fnbody3, .hambody3, .suspected_hambody3, .bad_headerbody3, .banned_filebody3, .oversizedbody3 {".Trim();
            whtml += "\tfont-size: 14px;".Trim();
            whtml += "\tfont-weight: bold;".Trim();
            whtml += "\tcolor: #000000;".Trim();
            whtml += "}".Trim();
            // Each colour block below sets only backgrounds, plus text colour for the blacklist
            // category. 'background : none' leaves an element transparent so whatever lies behind
            // it shows through, whereas #FFFFFF paints it white.
            whtml += "/** Colors".Trim();
            whtml += "*/".Trim();
            whtml += "/** Confirmed Spam */".Trim();
            whtml += ".spambanner {".Trim();
            whtml += "    background : #FF8080;".Trim();
            whtml += "}".Trim();
            // Five categories (confirmed and suspected spam, virus, confirmed and suspected ham,
            // bad header, banned file) share the pale #EFF6FC header tone. Whitelist, blacklist,
            // false positive, false negative, oversized and user headers reuse their own banner
            // colour instead.
            whtml += ".spamheader, .spamheader2 {".Trim();
            whtml += "    background : #EFF6FC;".Trim();
            whtml += "}".Trim();
            whtml += ".spambody, .spambody2, .spambody3 {".Trim();
            whtml += "    background : none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** Suspected Spam */".Trim();
            whtml += ".suspected_spambanner {".Trim();
            whtml += "    background : #FFB0B0;".Trim();
            whtml += "}".Trim();
            whtml += ".suspected_spamheader, .suspected_spamheader2 {".Trim();
            whtml += "    background : #EFF6FC;".Trim();
            whtml += "}".Trim();
            whtml += ".suspected_spambody, .suspected_spambody2, .suspected_spambody3 {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += ".suspected_spambody_alt {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** Viruses/Malware */".Trim();
            whtml += ".virusbanner {".Trim();
            whtml += "    background : #A6FFA6;".Trim();
            whtml += "}".Trim();
            whtml += ".virusheader, .virusheader2 {".Trim();
            whtml += "    background : #EFF6FC;".Trim();
            whtml += "}".Trim();
            whtml += ".virusbody, .virusbody2, .virusbody3 {".Trim();
            whtml += "    background : none;".Trim();
            whtml += "}".Trim();
            whtml += ".virusbody_alt {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "/** Whitelisted Sender */".Trim();
            whtml += ".wlbanner {".Trim();
            whtml += "    background : #DDDDDD;".Trim();
            whtml += "}".Trim();
            whtml += ".wlheader, .wlheader2 {".Trim();
            whtml += "    background : #DDDDDD;".Trim();
            whtml += "}".Trim();
            whtml += ".wlbody, .wlbody2, .wlbody3 {".Trim();
            whtml += "    background : #EEEEEE;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** Blacklisted Sender */".Trim();
            whtml += ".blbanner {".Trim();
            whtml += "    background : #555555;".Trim();
            whtml += "}".Trim();
            // The blacklist block is the only one that sets text colour. These rules come after
            // the grouped size rules and have the same single-class specificity, so their light
            // text replaces the #000000 set there and stands out on the #555555 and #888888
            // backgrounds.
            whtml += ".blheader, .blheader2 {".Trim();
            whtml += "    background : #555555;".Trim();
            whtml += "    color      : #EEEEEE;".Trim();
            whtml += "}".Trim();
            whtml += ".blbody, .blbody2, .blbody3 {".Trim();
            whtml += "    background : #888888;".Trim();
            whtml += "    color      : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** False Positives */".Trim();
            whtml += ".fpbanner {".Trim();
            whtml += "    background : #A4AB41;".Trim();
            whtml += "}".Trim();
            whtml += ".fpheader, .fpheader2 {".Trim();
            whtml += "    background : #A4AB41;".Trim();
            whtml += "}".Trim();
            whtml += ".fpbody, .fpbody2, .fpbody3 {".Trim();
            whtml += "    background : #F7F794;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** False Negatives */".Trim();
            whtml += ".fnbanner {".Trim();
            whtml += "    background : #FF5050;".Trim();
            whtml += "}".Trim();
            whtml += ".fnheader, .fnheader2 {".Trim();
            whtml += "    background : #FF5050;".Trim();
            whtml += "}".Trim();
            whtml += ".fnbody, .fnbody2, .fnbody3 {".Trim();
            whtml += "    background : #FFBFBF;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** Confirmed Ham */".Trim();
            whtml += ".hambanner {".Trim();
            whtml += "    background : #DDDD00;".Trim();
            whtml += "}".Trim();
            whtml += ".hamheader, .hamheader2 {".Trim();
            whtml += "    background : #EFF6FC;".Trim();
            whtml += "}".Trim();
            whtml += ".hambody, .hambody2, .hambody3 {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += ".hambody_alt {".Trim();
            whtml += "    background : #FFFFFF;/*#EAEAEA; azz*/".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** Suspected Ham */".Trim();
            whtml += ".suspected_hambanner {".Trim();
            whtml += "    background : #FFFF00;".Trim();
            whtml += "}".Trim();
            whtml += ".suspected_hamheader, .suspected_hamheader2 {".Trim();
            whtml += "    background : #EFF6FC;".Trim();
            whtml += "}".Trim();
            whtml += ".suspected_hambody, .suspected_hambody2, .suspected_hambody3 {".Trim();
            whtml += "    background : #EAEAEA;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/** Invalid Mail Headers */".Trim();
            whtml += ".bad_headerbanner {".Trim();
            whtml += "    background : #FFB040;".Trim();
            whtml += "}".Trim();
            whtml += ".bad_headerheader, .bad_headerheader2 {".Trim();
            whtml += "    background : #EFF6FC;".Trim();
            whtml += "}".Trim();
            whtml += ".bad_headerbody, .bad_headerbody2, .bad_headerbody3 {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += ".bad_headerbody_alt {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "/** Banned File Attachments */".Trim();
            whtml += ".banned_filebanner {".Trim();
            whtml += "    background : #C9BBFF;".Trim();
            whtml += "}".Trim();
            whtml += ".banned_fileheader, .banned_fileheader2 {".Trim();
            whtml += "    background : #EFF6FC;".Trim();
            whtml += "}".Trim();
            whtml += ".banned_filebody, .banned_filebody2, .banned_filebody3 {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += ".banned_filebody_alt {".Trim();
            whtml += "    background : #FFFFFF;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "/** Oversized Items */".Trim();
            whtml += ".oversizedbanner {".Trim();
            whtml += "    background : #FF8080;".Trim();
            whtml += "}".Trim();
            whtml += ".oversizedheader, .oversizedheader2 {".Trim();
            whtml += "    background : #FF8080;".Trim();
            whtml += "}".Trim();
            whtml += ".oversizedbody, .oversizedbody2, .oversizedbody3 {".Trim();
            whtml += "    background : #C4F5D0;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "/** User list */".Trim();
            whtml += ".userbanner {".Trim();
            whtml += "    background : #6FDBFF;".Trim();
            whtml += "}".Trim();
            whtml += ".userheader {".Trim();
            whtml += "    background : #6FDBFF;".Trim();
            whtml += "}".Trim();
            whtml += ".userbody {".Trim();
            whtml += "    background : #B0ECFF;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            // Raw mail gets a grey heading with pale yellow #FFFF80 text, and the raw body uses
            // that same yellow as its background. MIME-decoded mail below stays on plain white at
            // the same 16px size.
            whtml += "/* Raw (undecoded) mail, in Mail Viewer */".Trim();
            whtml += ".rawmailhead {".Trim();
            whtml += "    background : #999999;".Trim();
            whtml += "    font-size  : 20px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "    color      : #FFFF80;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".rawmail {".Trim();
            whtml += "    background : #FFFF80;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: normal;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* MIME-decoded mail, in Mail Viewer */".Trim();
            whtml += ".decodedmail {".Trim();
            whtml += "    background : #ffffff;".Trim();
            whtml += "    font-size  : 16px;".Trim();
            whtml += "    font-weight: normal;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* HTML tag overrides */".Trim();
            // Form controls use the browser's own font unless told otherwise. The font stack is
            // therefore repeated for th, td and input so that table cells and inputs match the
            // body text.
            whtml += "th, td, input {".Trim();
            whtml += "    font-family:\"SegoeUI-SemiLight-final\",\"Segoe UI SemiLight\",\"Segoe UI WPC Semilight\",\"Segoe UI\",Segoe,Tahoma,Helvetica,Arial,sans-serif;".Trim();
            whtml += "    -webkit-font-smoothing:antialiased;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // h1 is moved right with an 8px left margin, which narrows its box. h2 to h4 use
            // position relative with left 8px, which paints the box 8px to the right without
            // changing the space it takes up. All four end at 18px bold, so the heading level
            // changes only how the offset is applied, not the text size.
            whtml += "h1 {".Trim();
            whtml += "   position: relative;".Trim();
            whtml += "   margin-left: 8px;".Trim();
            whtml += "   margin-right: 10px;".Trim();
            whtml += "   font-family:\"SegoeUI-SemiLight-final\",\"Segoe UI SemiLight\",\"Segoe UI WPC Semilight\",\"Segoe UI\",Segoe,Tahoma,Helvetica,Arial,sans-serif;".Trim();
            whtml += "   -webkit-font-smoothing:antialiased;".Trim();
            whtml += "   font-size: 18px;".Trim();
            whtml += "   font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "h2 {".Trim();
            whtml += "   position: relative;".Trim();
            whtml += "   left: 8px;".Trim();
            whtml += "   margin-right: 10px;".Trim();
            whtml += "   font-family:\"SegoeUI-SemiLight-final\",\"Segoe UI SemiLight\",\"Segoe UI WPC Semilight\",\"Segoe UI\",Segoe,Tahoma,Helvetica,Arial,sans-serif;".Trim();
            whtml += "   -webkit-font-smoothing:antialiased;  ".Trim();
            whtml += "   font-size: 18px;".Trim();
            whtml += "   font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "h3 {".Trim();
            whtml += "   position: relative;".Trim();
            whtml += "   left: 8px;".Trim();
            whtml += "   margin-right: 10px;".Trim();
            whtml += "   font-family:\"SegoeUI-SemiLight-final\",\"Segoe UI SemiLight\",\"Segoe UI WPC Semilight\",\"Segoe UI\",Segoe,Tahoma,Helvetica,Arial,sans-serif;".Trim();
            whtml += "   -webkit-font-smoothing:antialiased;     ".Trim();
            whtml += "   font-size: 18px;".Trim();
            whtml += "   font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "h4 {".Trim();
            whtml += "   position: relative;".Trim();
            whtml += "   left: 8px;".Trim();
            whtml += "   margin-right: 10px;".Trim();
            whtml += "   font-family:\"SegoeUI-SemiLight-final\",\"Segoe UI SemiLight\",\"Segoe UI WPC Semilight\",\"Segoe UI\",Segoe,Tahoma,Helvetica,Arial,sans-serif;".Trim();
            whtml += "   -webkit-font-smoothing:antialiased;        ".Trim();
            whtml += "   font-size: 18px;".Trim();
            whtml += "   font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "p {".Trim();
            whtml += "   position: relative;".Trim();
            whtml += "   left: 8px;".Trim();
            whtml += "   margin-right: 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // min-width 370px stops the body shrinking below that width, so a narrower window
            // scrolls sideways instead of squeezing content. The margin settings here are replaced
            // by the later 'html, body' rule: it has equal specificity and comes later, and its
            // margin shorthand resets all four sides to 5px.
            whtml += "body {".Trim();
            whtml += "   color: #3D3D50;".Trim();
            whtml += "   margin-top: 0px;".Trim();
            whtml += "   margin-left: 0px;".Trim();
            whtml += "   margin-right: 0px;".Trim();
            whtml += "   font-weight: normal;".Trim();
            whtml += "   font-family:\"SegoeUI-SemiLight-final\",\"Segoe UI SemiLight\",\"Segoe UI WPC Semilight\",\"Segoe UI\",Segoe,Tahoma,Helvetica,Arial,sans-serif;".Trim();
            whtml += "   -webkit-font-smoothing:antialiased;          ".Trim();
            whtml += "   font-size : 14px;".Trim();
            whtml += "   min-width: 370px; ".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Links have no underline until hovered. The hover rule wins over the plain a rule
            // because it is more specific (element plus pseudo-class against element alone), not
            // because of its position in the sheet.
            whtml += "a {".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "    color: #333333;".Trim();
            whtml += "}".Trim();
            whtml += "a:hover {".Trim();
            whtml += "    text-decoration: underline;".Trim();
            whtml += "    color: #111111;".Trim();
            whtml += "}".Trim();
            whtml += "img {".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "}".Trim();
            whtml += "img:hover {".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // #menu is taken out of flow at 175px wide. #content reserves room for it with a 200px
            // left padding, which leaves a 25px gap, the same as its right padding.
            whtml += "#menu {".Trim();
            whtml += "    border-right: 1px solid #6c98d9;".Trim();
            whtml += "    border-bottom: 1px solid #6c98d9;".Trim();
            whtml += "    position: absolute;".Trim();
            whtml += "    width: 175px;".Trim();
            whtml += "".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#menu p {".Trim();
            whtml += "text-align: center;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#menu li {".Trim();
            whtml += "list-style-image:none;".Trim();
            whtml += "list-style-position:outside;".Trim();
            whtml += "list-style-type:none;".Trim();
            whtml += "margin:2px 0px;".Trim();
            whtml += "padding:2px 0px;".Trim();
            whtml += "text-align:center;".Trim();
            whtml += "text-decoration:none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#content {".Trim();
            whtml += "    padding: 10px 25px 0 200px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".statslink {".Trim();
            whtml += "    text-decoration: underline;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".edit_icon {".Trim();
            whtml += "text-decoration: none;".Trim();
            whtml += "border: none;".Trim();
            whtml += "width: 1.0em;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* error or informational messages */".Trim();
            whtml += ".messages {".Trim();
            whtml += "    background: #FFF6BF none no-repeat;".Trim();
            whtml += "    border-bottom: 2px solid #FFD324;".Trim();
            whtml += "    border-top: 2px solid #FFD324;".Trim();
            whtml += "    font-size: 16px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "    padding: 5px 20px 5px 45px;".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".spamreport { ".Trim();
            whtml += "    background : #DDDDDD; ".Trim();
            whtml += "    font-size  : 14px; ".Trim();
            whtml += "    font-weight: normal; ".Trim();
            whtml += "".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Elements with these classes stay in the page but are not drawn until a script or
            // another rule changes their display.
            whtml += ".HelpTip, .DisplayLinkURL {".Trim();
            whtml += "    display: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cache_submit_button_plain { ".Trim();
            whtml += "    display: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "/*squarebutton- a nice css button thanks to: ".Trim();
            whtml += "Credits: Dynamic Drive CSS Library ".Trim();
            whtml += "URL: http://www.dynamicdrive.com/style/ */".Trim();
            whtml += "".Trim();
            // Where a property repeats in this rule, the later declaration wins, so the text ends
            // up black rather than white. The 28px left padding leaves room for a 23px icon drawn
            // by the a.*button rules below, with 5px between icon and text.
            whtml += ".squarebutton{".Trim();
            whtml += "".Trim();
            whtml += "    font: normal 12px Arial; /* Change 12px as desired */".Trim();
            whtml += "    line-height: 25px; /* This value + 4px + 4px (top and bottom padding of SPAN) must equal height of button background (default is 23px) */".Trim();
            whtml += "    height: 23px; /* Height of button background height */".Trim();
            whtml += "    padding-left: 28px; /* Width of left menu image */".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "    margin: 2px 5px 2px;".Trim();
            whtml += "    background-color: #deecf9; /* Green */".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    color: white;".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "    margin: 2px 5px 2px;".Trim();
            whtml += "    -webkit-transition-duration: 0.4s; /* Safari */".Trim();
            whtml += "    transition-duration: 0.4s;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    color: black; ".Trim();
            whtml += "    border: 2px solid #deecf9;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".squarebutton:hover {".Trim();
            whtml += "    background-color: #c7e0f4;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Each a.*button rule uses the background shorthand, which resets every background
            // sub-property it does not list, background-color included. Its specificity (element
            // plus class, 0,1,1) beats .squarebutton (0,1,0), so an element carrying both loses
            // the #deecf9 fill and shows only the icon. .squarebutton:hover (0,2,0) still wins on
            // hover and puts #c7e0f4 behind the icon.
            whtml += "a.hambutton {".Trim();
            whtml += "    background: transparent url('../images/icons/ham-button.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.spambutton {".Trim();
            whtml += "    background: transparent url('../images/icons/spam-button.png') no-repeat top left ;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.deletebutton {".Trim();
            whtml += "    background: transparent url('../images/icons/trash-button.png') no-repeat top left ;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.resendbutton {".Trim();
            whtml += "    background: transparent url('../images/icons/resend-button.png') no-repeat top left ;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "a.decodebutton {".Trim();
            whtml += "    background: transparent url('../images/icons/decode-button.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.rawbutton {".Trim();
            whtml += "    background: transparent url('../images/icons/raw-button.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // a.findbutton is declared twice in this sheet, and the later rule near the search box
            // has the same specificity. Wherever both rules set a property, the later one wins:
            // for example, the icon is centred rather than top-left. Properties set only here
            // still apply, such as the 20px left padding, because the later copy has that line
            // inside a comment.
            whtml += "a.findbutton {".Trim();
            whtml += "    background: transparent url('../images/icons/search.png') no-repeat top left;".Trim();
            whtml += "    background-size: 21px 21px;".Trim();
            whtml += "    ".Trim();
            whtml += "".Trim();
            // The CSS comments inside this rule disable the declarations they wrap. After
            // concatenation they still open and close in matching pairs, so the active
            // declarations in this rule are the background, the background-size and padding-left.
            whtml += "/*    font: normal 12px Arial;".Trim();
            whtml += "    line-height: 35px; */".Trim();
            whtml += "".Trim();
            whtml += "/*    height: 30px;*/".Trim();
            whtml += "".Trim();
            whtml += "    padding-left: 20px; ".Trim();
            whtml += "/*    text-decoration: none;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    color: white;".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "    margin: 2px 5px 2px;  */  ".Trim();
            whtml += "/*    display: inline-block;".Trim();
            whtml += "".Trim();
            whtml += "    -webkit-transition-duration: 0.4s; ".Trim();
            whtml += "    transition-duration: 0.4s;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    color: black; ".Trim();
            whtml += "    border: 2px solid #deecf9;".Trim();
            whtml += "*/    ".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.blockaddressbutton {".Trim();
            whtml += "    background: transparent url('../images/icons/block-address-button.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.blockdomainbutton {".Trim();
            whtml += "    background: transparent url('../images/icons/block-domain-button.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.wballow {".Trim();
            whtml += "    background: transparent url('../images/icons/allow.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.wbblock {".Trim();
            whtml += "    background: transparent url('../images/icons/block.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.wbremove {".Trim();
            whtml += "    background: transparent url('../images/icons/remove.png') no-repeat top left;".Trim();
            whtml += "    background-size: 23px 23px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "a:link.squarebutton, a:visited.squarebutton, a:active.squarebutton{".Trim();
            whtml += "/*color: #494949; button text color*/".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += ".buttonwrapper{ /* Container you can use to surround a CSS button to clear float */".Trim();
            whtml += "overflow: hidden; /*See: http://www.quirksmode.org/css/clearing.html */".Trim();
            whtml += "padding: 2px 0px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            // Sliding-door technique: one sprite serves both ends of the button. The outer link
            // shows the sprite's right edge, 56px up, and the inner span shows its left part from
            // the top. The span covers everything except the link's 15px right padding, so only
            // that strip of the link's image shows. On hover both images move 28px further, from
            // −56px to −84px and from 0 to −28px.
            whtml += "/* Styles for sliding door sprite button, unimaginatively called fancybuttons here. */".Trim();
            whtml += "a.fancybutton {".Trim();
            whtml += "    position: relative;".Trim();
            whtml += "    border: 0;".Trim();
            whtml += "    padding: 0;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    overflow: visible; /* removes extra side padding in IE */".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.fancybutton::-moz-focus-inner {".Trim();
            whtml += "    border: none;  /* overrides extra padding in Firefox */".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.fancybutton span.fancybutton {".Trim();
            whtml += "    position: relative;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/* fancy button styling begins here */".Trim();
            // A second a.fancybutton rule. It adds to the first rather than replacing it, and
            // where both set padding, this later 0 15px 0 0 wins over the earlier 0.
            whtml += "a.fancybutton {".Trim();
            whtml += "    background:url(\"../images/square-gray-sprite.png\") no-repeat scroll right -56px transparent;".Trim();
            whtml += "    font-size:1em;".Trim();
            whtml += "    margin-right:5px;".Trim();
            whtml += "    padding:0 15px 0 0;".Trim();
            whtml += "    text-align:center;".Trim();
            whtml += "    text-decoration:none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The span is 24px tall while the sprite bands are 28px apart (0, −28, −56, −84). A
            // 4px margin is therefore left, so no part of the neighbouring band shows inside the
            // button.
            whtml += "a.fancybutton span.fancybutton {".Trim();
            whtml += "    background:url(\"../images/square-gray-sprite.png\") no-repeat scroll left top transparent;".Trim();
            whtml += "    color:#000000;".Trim();
            whtml += "    height:24px;".Trim();
            whtml += "    padding:0 0 0 4px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.fancybutton img {".Trim();
            whtml += "    border:medium none;".Trim();
            whtml += "    height:18px;".Trim();
            whtml += "    vertical-align:bottom;".Trim();
            whtml += "    padding-right:4px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.fancybutton:hover, a.fancybuttonHover { /* the redundant class is used to apply the hover state with a script */".Trim();
            whtml += "    background-position: right -84px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.fancybutton:hover span.fancybutton, a.fancybuttonHover span.fancybutton {".Trim();
            whtml += "    background-position: 0 -28px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "td.fancybutton {".Trim();
            whtml += "    padding: 4px 0 0 4px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#message_detail fieldset, #view_headers {".Trim();
            whtml += "    border:4px solid #AAAAAA;".Trim();
            whtml += "    padding:6px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#message_detail legend, #view_headers legend {".Trim();
            whtml += "    color:#666666;".Trim();
            whtml += "    padding:0 6px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The full headers and the SMTP sender block start hidden. Their content is in the
            // page and is shown only when their display is changed.
            whtml += "#view_full_headers, #view_smtp_sender {".Trim();
            whtml += "    display: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".mailheader {".Trim();
            whtml += "    color:maroon;".Trim();
            whtml += "    font-weight:bold;".Trim();
            whtml += "    padding-right:5px;".Trim();
            whtml += "    text-align:right;".Trim();
            whtml += "    vertical-align:top;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".wblist_link {".Trim();
            whtml += "    color: #977;".Trim();
            whtml += "    font-size: 10px;".Trim();
            whtml += "    margin: 0px 5px 5px 5px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Both ball classes draw from one sprite: wbBball uses the part at the top (offset 0
            // 0), and wbWball the part starting 18px down (0 −18px). The 22px left padding clears
            // room for the image before the text.
            whtml += "span.wbWball {".Trim();
            whtml += "    background: url('../images/redgreenballs.png') no-repeat 0 -18px;".Trim();
            whtml += "    padding: 0 0 3px 22px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "span.wbBball {".Trim();
            whtml += "    background: url('../images/redgreenballs.png') no-repeat 0 0;".Trim();
            whtml += "    padding: 0 0 0px 22px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The same pattern with a second sprite. Each class gives an 18px-tall inline-block
            // whose 18px left padding is the visible icon area, with block at offset 0 and allow
            // at −18px. These span rules differ from the a.wbblock and a.wballow rules above,
            // because a selector with an element name matches only that element.
            whtml += "span.wbblock {".Trim();
            whtml += "    background:url(\"../images/blockallow.png\") no-repeat scroll 0 0 transparent;".Trim();
            whtml += "    display:inline-block;".Trim();
            whtml += "    height:18px;".Trim();
            whtml += "    padding-left:18px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "span.wballow {".Trim();
            whtml += "    background:url(\"../images/blockallow.png\") no-repeat scroll 0 -18px transparent;".Trim();
            whtml += "    display:inline-block;".Trim();
            whtml += "    height:18px;".Trim();
            whtml += "    padding-left:18px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            // Classes for the parts of a URL. They colour the host red, the port orange, the path
            // green, the query blue and the fragment grey, while scheme, user and password stay
            // black. The wrapper class DisplayLinkURL is hidden by an earlier rule.
            whtml += ".DisplayLink {".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".DisplayLink_scheme {".Trim();
            whtml += "    color: black;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".DisplayLink_host {".Trim();
            whtml += "    color: red;".Trim();
            whtml += "}".Trim();
            whtml += ".DisplayLink_port {".Trim();
            whtml += "    color: orange;".Trim();
            whtml += "}".Trim();
            whtml += ".DisplayLink_user {".Trim();
            whtml += "    color: black;".Trim();
            whtml += "}".Trim();
            whtml += ".DisplayLink_pass {".Trim();
            whtml += "    color: black;".Trim();
            whtml += "}".Trim();
            whtml += ".DisplayLink_path {".Trim();
            whtml += "    color: green;".Trim();
            whtml += "}".Trim();
            whtml += ".DisplayLink_query {".Trim();
            whtml += "    color: blue;".Trim();
            whtml += "}".Trim();
            whtml += ".DisplayLink_fragment {".Trim();
            whtml += "    color: grey;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/*.simple-tip { position: absolute; background-color: #ccf; border: 1px solid #339; padding: 6px; z-index: 105;}*/".Trim();
            whtml += "/*Tooltip and Pointer CSS*/".Trim();
            // z-index 9999 is the highest in this sheet, above the menu's 2001 and the overlay's
            // 1000 when they share a stacking context. !important on border-width makes it beat
            // any non-important border-width, whatever that rule's specificity or position.
            whtml += ".simple-tip {".Trim();
            whtml += "    padding: .8em;".Trim();
            whtml += "    z-index: 9999;".Trim();
            whtml += "    border-width: 2px !important;".Trim();
            whtml += "    position: absolute;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".ui-list-table td ,.ui-list-table th , .ui-table-top, #statschart td {".Trim();
            whtml += "    border: 0px solid;".Trim();
            whtml += "    border-bottom: 1px solid #c7e0f4;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The table, head and body are switched from table display to block and inline-block.
            // The body can then get a fixed 500px height with overflow auto, so rows past that
            // height scroll inside it while the header row stays in place. Head and body no longer
            // share column widths, so the list-* classes below give each cell a width.
            whtml += ".ui-list-table {".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".ui-list-table thead {".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".ui-list-table tbody {".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    height: 500px;".Trim();
            whtml += "    overflow: auto;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += ".ui-list-table td , .ui-list-table th {".Trim();
            whtml += "    padding-left: 5px;".Trim();
            whtml += "    padding-right: 5px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".ui-list-table tr:hover {".Trim();
            whtml += "    background-color: #c7e0f4;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".ui-list-table tr {".Trim();
            whtml += "    height: 25px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "html, body {".Trim();
            whtml += "    overflow-x: visible;".Trim();
            whtml += "    overflow-y: visible;".Trim();
            whtml += "    margin: 5px;".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    height: 100%;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The 'html>body' prefix adds specificity: html, body and two classes give (0,2,2),
            // which outranks 'td.list-toggle' (0,1,1) below. Inside .ui-list-table the toggle cell
            // is therefore 30px, not 25px. The fixed widths add up to 30+100+500+110+150+150 =
            // 1040px, plus 5px padding on each side of six cells, about 1100px.
            whtml += "html>body .ui-list-table .list-toggle {".Trim();
            whtml += "    width: 30px;".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "html>body .ui-list-table .list-score {".Trim();
            whtml += "    width: 100px;".Trim();
            whtml += "    text-align: right;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "html>body .ui-list-table .list-subject {".Trim();
            whtml += "    width: 500px;".Trim();
            whtml += "    max-width: 500px;".Trim();
            whtml += "    text-align: left;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    text-overflow: ellipsis;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "html>body .ui-list-table .list-date {".Trim();
            whtml += "    width: 110px;".Trim();
            whtml += "    text-align: right;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "html>body .ui-list-table .list-from {".Trim();
            whtml += "    width: 150px;".Trim();
            whtml += "    max-width: 150px;".Trim();
            whtml += "    text-align: left;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    text-overflow: ellipsis;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "html>body .ui-list-table .list-to {".Trim();
            whtml += "    width: 150px;".Trim();
            whtml += "    max-width: 150px;".Trim();
            whtml += "    text-align: left;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    text-overflow: ellipsis;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "td.list-toggle {".Trim();
            whtml += "    width: 25px;".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".pager {".Trim();
            whtml += "    float: right;".Trim();
            whtml += "    margin-right: 50px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".toggles {".Trim();
            whtml += "    padding: 5px 0 5px 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".toggles a {text-decoration: underline;}".Trim();
            whtml += "".Trim();
            // 0.8em is relative to the parent's font size: inside the 14px body that comes to
            // 11.2px.
            whtml += ".toggles, .pager {".Trim();
            whtml += "    font-size: 0.8em;".Trim();
            whtml += "    font-weight: normal;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#logo {".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#logo img {".Trim();
            whtml += "    width: 125px;".Trim();
            whtml += "    height: 125px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // #rightpanel is taken out of flow and pinned to the right edge at 200px wide.
            // #maincontent keeps a 200px right margin, so its text stops where the panel begins.
            whtml += "#rightpanel {".Trim();
            whtml += "    position:absolute;".Trim();
            whtml += "    right:0px;".Trim();
            whtml += "    width:200px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#protectioncontrol {".Trim();
            whtml += "    margin:5px 0;".Trim();
            whtml += "    min-width:188px;".Trim();
            whtml += "    width:188px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#protectioncontrol li.submitrow {".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "    ".Trim();
            whtml += "    border-top: none;".Trim();
            whtml += "    margin: auto;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Rows take 80% of the 188px control, which is 150.4px, centred by auto side margins.
            whtml += "#protectioncontrol .protection_row {".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "    width: 80%;".Trim();
            whtml += "    height: 40px;".Trim();
            whtml += "    margin: auto;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#protectioncontrol span {".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "}".Trim();
            whtml += "#welcome {".Trim();
            whtml += "    width:200px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#maincontent {".Trim();
            whtml += "    margin:5px 200px 0 0;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#welcomestats {".Trim();
            whtml += "    clear: both;".Trim();
            whtml += "    margin: 5px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#welcomestats td {".Trim();
            whtml += "     text-align: left;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Forms are at least 510px wide. Labels take 175px plus 10px right padding, 185px in
            // all, and are right-aligned so they line up against their fields. Below 768px the
            // media rules drop min-width to 0, set width to 90% and make labels auto-width.
            whtml += ".styledform {".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "    min-width: 510px;".Trim();
            whtml += "    margin-top: 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#form_accordion .styledform {".Trim();
            whtml += "    margin-top: 0;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".styledform fieldset {".Trim();
            whtml += "  border: none;".Trim();
            whtml += "  text-align: left;".Trim();
            whtml += "}".Trim();
            whtml += ".styledform legend {".Trim();
            whtml += "  padding: 5px;".Trim();
            whtml += "  font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += ".styledform label {".Trim();
            whtml += "  display: inline-block;".Trim();
            whtml += "  line-height: 1.4;".Trim();
            whtml += "  vertical-align: top;".Trim();
            whtml += "  padding: 0 10px 0 0;".Trim();
            whtml += "  text-align: right;".Trim();
            whtml += "}".Trim();
            whtml += ".styledform fieldset ol {".Trim();
            whtml += "  margin: 0;".Trim();
            whtml += "  padding: 0;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".styledform fieldset table {".Trim();
            whtml += "   /* float: left;*/".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".styledform .ui-icon {".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "} ".Trim();
            whtml += "".Trim();
            whtml += ".styledform fieldset li {".Trim();
            whtml += "  border-top:1px solid #E0CFC2;".Trim();
            whtml += "  list-style: none;".Trim();
            whtml += "  padding: 5px;".Trim();
            whtml += "  margin: 0;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".styledform fieldset li p{".Trim();
            whtml += "    color:#8A6432;".Trim();
            whtml += "    font-size:0.75em;".Trim();
            whtml += "    text-align: right;".Trim();
            whtml += "    padding-right: 20px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".styledform fieldset li.submitrow {".Trim();
            whtml += "    text-align: right;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += ".styledform fieldset fieldset {".Trim();
            whtml += "  border: none;".Trim();
            whtml += "  margin: 3px 0 0;".Trim();
            whtml += "}".Trim();
            whtml += ".styledform fieldset fieldset legend {".Trim();
            whtml += "  padding: 0 0 5px;".Trim();
            whtml += "  font-weight: normal;".Trim();
            whtml += "}".Trim();
            whtml += ".styledform fieldset fieldset label {".Trim();
            whtml += "  display: block;".Trim();
            whtml += "  width: auto;".Trim();
            whtml += "}".Trim();
            whtml += ".styledform em {".Trim();
            whtml += "  font-weight: bold;".Trim();
            whtml += "  font-style: normal;".Trim();
            whtml += "  color: #f00;".Trim();
            whtml += "}".Trim();
            // A second rule for the same selector that only adds the width, so the display,
            // padding and alignment from the earlier rule still apply. Labels in nested fieldsets
            // match the more specific '.styledform fieldset fieldset label' (0,1,3 against 0,1,1),
            // so they take auto width and block display instead.
            whtml += ".styledform label {".Trim();
            whtml += "  width: 175px; /* Width of labels */".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".styledform label.extendedquestion {".Trim();
            whtml += "    width: auto;".Trim();
            whtml += "    padding: 0px 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".styledform fieldset fieldset label {".Trim();
            whtml += "  margin-left: 123px; /* Width plus 3 (html space) */".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#userlist-table {".Trim();
            whtml += "/*    width: auto;*/".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#quickview div.ui-widget-header {".Trim();
            whtml += "    padding: 5px 0;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#cachelistwrapper {".Trim();
            whtml += "/*    max-width: 800px;*/".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    margin: 0 auto;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#quickview div.submitrow {".Trim();
            whtml += "    text-align: right;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#cachelistwrapper, #cachelistwrapper form {".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#cachelistwrapper table, #quickview table {".Trim();
            whtml += "  width: 100%;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Strips borders, padding and spacing from every table part, and border-collapse
            // merges adjacent cell borders. Rules with class or id selectors, such as
            // '.ui-list-table td' with its 5px side padding and bottom line, outrank these
            // element-only selectors and still take effect.
            whtml += "table, tr, td, th {".Trim();
            whtml += "    border-style: none;".Trim();
            whtml += "    border-width: 0;".Trim();
            whtml += "    border-collapse: collapse;".Trim();
            whtml += "    padding: 0px;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    border-spacing: 0px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "td {".Trim();
            whtml += "    padding: 0px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += ".login_bottom {".Trim();
            whtml += "        font-size: 10px;".Trim();
            whtml += "        color: #99A0B1;".Trim();
            whtml += "}".Trim();
            whtml += ".login_text {".Trim();
            whtml += "        color: #334163;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".login_time {".Trim();
            whtml += "        color: #99A0B1;".Trim();
            whtml += "        font-size: 24px;".Trim();
            whtml += "        font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // A collapsible tree that works without script. Each branch has an invisible checkbox
            // (opacity 0) over the start of its row, followed by a nested ol. 'input + ol' selects
            // the list right after the box. Unchecked, its children are display none and the up
            // arrow shows; once checked, 'input:checked + ol' shows the children and swaps in the
            // down arrow.
            whtml += "ol.tree{padding-left:10px;}".Trim();
            whtml += ".tree li{list-style-type:none;color:#000000;position:relative;margin-left:0px;}".Trim();
            whtml += "/*li label{padding-left:37px;cursor:pointer;background:url(\"https://www.thecssninja.com/demo/css_tree/folder-horizontal.png\") no-repeat 15px 2px;display:block;}*/".Trim();
            whtml += ".tree li label{".Trim();
            whtml += "    padding-left:15px;".Trim();
            whtml += "    cursor:pointer;".Trim();
            whtml += "    display:block;".Trim();
            whtml += "    width: 200px;".Trim();
            whtml += "    word-break: break-all;".Trim();
            whtml += "}".Trim();
            whtml += ".tree li input{width:1em;height:1em;position:absolute;left:-0.5em;top:0;opacity:0;cursor:pointer;}".Trim();
            whtml += ".tree li input + ol{height:1em;margin:-16px 0 0 -8px;background:url(\"../images/arrowup.png\") no-repeat 8px 8px;background-position: 5px 5px;}".Trim();
            whtml += ".tree li input + ol > li{display:none;margin-left:-14px !important;padding-left:1px}".Trim();
            whtml += ".tree li.file{margin-left:-1px !important;}".Trim();
            whtml += "/*li.file a{display:inline-block;padding-left:21px;color:#fff;text-decoration:none;background:url(\"https://www.thecssninja.com/demo/css_tree/adocument.png\") no-repeat 0 0;}*/".Trim();
            whtml += ".tree li input:checked + ol{height:auto;margin:-21px 0 0 -8px;padding:25px 0 0 40px;background:url(\"../images/arrowdown.png\") no-repeat 8px 8px;background-position: 5px 10px;}".Trim();
            whtml += ".tree li input:checked + ol > li{display:block;margin:0 0 0.063em;}".Trim();
            whtml += ".tree li input:checked + ol > li:first-child{margin:0 0 0.125em;}".Trim();
            whtml += "".Trim();
            whtml += ".tree li div:hover {".Trim();
            whtml += "    background-color: #EAEAEA;".Trim();
            whtml += "    color: #ffff;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // pointer-events none makes the selected node's row ignore hover and clicks; pointer
            // events pass through to whatever lies underneath.
            whtml += ".treeselected div {".Trim();
            whtml += "    background-color: #C7e0f4;".Trim();
            whtml += "    pointer-events: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // A negative left margin of 100000px and an equal left padding cancel out for the
            // text, since −100000 + 100000 = 0. The box itself, with its background and border,
            // reaches far past the left edge of every indented ancestor, so hover and selected
            // backgrounds on these divs fill the whole row width at any nesting depth.
            whtml += "li > div {".Trim();
            whtml += "    position:relative;".Trim();
            whtml += "    margin-left:-100000px;".Trim();
            whtml += "    padding-left:100000px;".Trim();
            whtml += "    border: 1px solid transparent;".Trim();
            whtml += "    display:block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Each comma-separated selector is matched on its own. Only the first one is limited
            // to links inside tree items; the other three match links anywhere in the page.
            whtml += ".tree li a:hover, a:visited, a:link, a:active".Trim();
            whtml += "{".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The search bar is 35px tall, and its input fills all but 50px of the width. That gap
            // leaves room for the find button floated right, which the later a.findbutton rule
            // sizes to 20px wide; with the earlier rule's 20px left padding it measures 40px.
            whtml += ".searchdiv {".Trim();
            whtml += "    padding-left:10px;".Trim();
            whtml += "    background-color: #DEECF9;".Trim();
            whtml += "    outline: none;".Trim();
            whtml += "    height: 35px;".Trim();
            whtml += "}".Trim();
            whtml += ".searchdiv:hover {".Trim();
            whtml += "    background-color: #C7E0F4;".Trim();
            whtml += "    outline: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".searchdiv input {".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    height: 35px;".Trim();
            whtml += "    background: transparent;".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "    width: calc(100% - 50px);".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "a.findbutton {".Trim();
            whtml += "    background: transparent url('../images/icons/search.png') no-repeat center center;".Trim();
            whtml += "    background-size: 21px 21px;".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "/*    width: 21px;*/".Trim();
            whtml += "    vertical-align:center;".Trim();
            whtml += "    float: right;".Trim();
            whtml += "    height: 35px;".Trim();
            whtml += "    width: 20px;".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "/*    font: normal 12px Arial;".Trim();
            whtml += "    line-height: 35px; */".Trim();
            whtml += "".Trim();
            whtml += "/*    height: 30px;*/".Trim();
            whtml += "    ".Trim();
            whtml += "/*    padding-left: 20px; */".Trim();
            whtml += "/*    text-decoration: none;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    color: white;".Trim();
            whtml += "    text-decoration: none;".Trim();
            whtml += "    margin: 2px 5px 2px;  */  ".Trim();
            whtml += "/*    display: inline-block;".Trim();
            whtml += "".Trim();
            whtml += "    -webkit-transition-duration: 0.4s; ".Trim();
            whtml += "    transition-duration: 0.4s;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    color: black; ".Trim();
            whtml += "    border: 2px solid #deecf9;".Trim();
            whtml += "*/    ".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/*TopMenu*/".Trim();
            // A pop-up tile menu, hidden until its display changes. It is placed 50px from the
            // top, matching #header's height, plus an 11px margin. Width 408px is clamped to
            // max-width 315px, because max-width overrides width. With top, bottom and height all
            // set, bottom is ignored. overflow is declared twice, and the later hidden replaces
            // auto.
            whtml += "#DivTopMenu {".Trim();
            whtml += "    bottom: 535px;".Trim();
            whtml += "    box-shadow: rgba(0, 0, 0, 0.24) 0px 0px 6px 0px;".Trim();
            whtml += "    cursor: default;".Trim();
            whtml += "    height: 102px;".Trim();
            whtml += "    left: 0px;".Trim();
            whtml += "    max-height: 634px;".Trim();
            whtml += "    max-width: 315px;".Trim();
            whtml += "    min-width: 208px;".Trim();
            whtml += "    position: absolute;".Trim();
            whtml += "    top: 50px;".Trim();
            whtml += "    width: 408px;".Trim();
            whtml += "    z-index: 2001;".Trim();
            whtml += "    perspective-origin: 211px 59px;".Trim();
            whtml += "    transform-origin: 211px 59px;".Trim();
            whtml += "    user-select: none;".Trim();
            whtml += "    background: rgba(255, 255, 255, 0.97) none repeat scroll 0% 0% / auto padding-box border-box;".Trim();
            whtml += "    border: 1px solid rgb(214, 214, 214);".Trim();
            whtml += "    font: normal normal normal normal 16px / normal wf_segoe-ui_normal, \"Segoe UI\", \"Segoe WP\", Tahoma, Arial, sans-serif;".Trim();
            whtml += "    margin: 11px 0px 0px 11px;".Trim();
            whtml += "    overflow: auto;".Trim();
            whtml += "    padding: 8px 6px 6px;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "    display: none;".Trim();
            whtml += "    ".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Each tile is 96px square plus 2px padding, 100px outside, with its origins at the
            // 50px centre. On hover a 2px border appears and the content shrinks to 92px; since 92
            // + 2×2 + 2×2 = 100, neighbours do not move. The tall line box puts the label's centre
            // at 2 + 80 = 82px normally and 2 + 2 + 77.5 = 81.5px on hover, low in the tile below
            // the icon.
            whtml += "#DivTopMenu_Content {".Trim();
            whtml += "    height: 96px;".Trim();
            whtml += "    width: 96px;    ".Trim();
            whtml += "    /*color: rgb(0, 0, 238);*/".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "    text-decoration: none solid rgb(0, 0, 238);".Trim();
            whtml += "    column-rule-color: rgb(0, 0, 238);".Trim();
            whtml += "    perspective-origin: 50px 50px;".Trim();
            whtml += "    transform-origin: 50px 50px;".Trim();
            whtml += "    user-select: none;".Trim();
            whtml += "    caret-color: rgb(0, 0, 238);".Trim();
            whtml += "    border: 0px none rgb(0, 0, 238);".Trim();
            whtml += "    font: normal normal normal normal 14px / normal wf_segoe-ui_normal, \"Segoe UI\", \"Segoe WP\", Tahoma, Arial, sans-serif;".Trim();
            whtml += "    margin: 0px 2px 2px 0px;".Trim();
            whtml += "    outline: rgb(0, 0, 238) none 0px;".Trim();
            whtml += "    padding: 2px;".Trim();
            whtml += "    display:inline-block;".Trim();
            whtml += "    vertical-align: top;".Trim();
            whtml += "    line-height: 160px;".Trim();
            whtml += "    color:white;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#DivTopMenu_Content:hover {".Trim();
            whtml += "    border:2px solid #73b5e9;".Trim();
            whtml += "    height: 92px;".Trim();
            whtml += "    width: 92px;    ".Trim();
            whtml += "    line-height: 155px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The id rule above sets no background, so these numbered classes supply the blue fill
            // and a centred icon scaled to 50px. The background shorthand sets colour and image in
            // one declaration.
            whtml += ".DivTopMenu_Content1 {".Trim();
            whtml += "    background:  rgb(0, 120, 215) url('../images/icons/menu-email.png') no-repeat center center;".Trim();
            whtml += "    background-size: 50px 50px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".DivTopMenu_Content2 {".Trim();
            whtml += "    background:  rgb(0, 120, 215) url('../images/icons/menu-stats.png') no-repeat center center;".Trim();
            whtml += "    background-size: 50px 50px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".DivTopMenu_Content3 {".Trim();
            whtml += "    background:  rgb(0, 120, 215) url('../images/icons/menu-whiteblack.png') no-repeat center center;".Trim();
            whtml += "    background-size: 50px 50px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "/*BUTTON MENU LEFT*/".Trim();
            // A 50px square that matches the header's 50px height, with both origins at its 25px
            // centre. The background is fully transparent (alpha 0) until hover paints #104a7d.
            // position relative with every offset at 0 leaves the box where normal flow placed it.
            whtml += ".buttonmenuright {".Trim();
            whtml += "    bottom: 0px;".Trim();
            whtml += "    color: rgb(255, 255, 255);".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    height: 50px;".Trim();
            whtml += "    left: 0px;".Trim();
            whtml += "    min-width: 50px;".Trim();
            whtml += "    position: relative;".Trim();
            whtml += "    right: 0px;".Trim();
            whtml += "    text-decoration: none solid rgb(255, 255, 255);".Trim();
            whtml += "    top: 0px;".Trim();
            whtml += "    vertical-align: middle;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    width: 50px;".Trim();
            whtml += "    column-rule-color: rgb(255, 255, 255);".Trim();
            whtml += "    perspective-origin: 25px 25px;".Trim();
            whtml += "    transform-origin: 25px 25px;".Trim();
            whtml += "    user-select: none;".Trim();
            whtml += "    caret-color: rgb(255, 255, 255);".Trim();
            whtml += "    background: rgba(0, 0, 0, 0) none repeat scroll 0% 0% / auto padding-box border-box;".Trim();
            whtml += "    border-top: 0px outset rgb(221, 221, 221);".Trim();
            whtml += "    border-right: 0px outset rgb(221, 221, 221);".Trim();
            whtml += "    border-bottom: 0px outset rgb(221, 221, 221);".Trim();
            whtml += "    border-left: 1px solid rgba(255, 255, 255, 0.3);".Trim();
            whtml += "    font: normal normal normal normal 14px / normal Arial;".Trim();
            whtml += "    outline: rgb(255, 255, 255) none 0px;".Trim();
            whtml += "    padding: 0px;".Trim();
            whtml += "/*    transition: background-color 0.467s cubic-bezier(0.1, 0.9, 0.2, 1) 0.034s;*/".Trim();
            whtml += "}/*#BUTTON_2*/".Trim();
            whtml += "".Trim();
            whtml += ".buttonmenuright:hover {".Trim();
            whtml += "    background: #104a7d none repeat scroll 0% 0% / auto padding-box border-box;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            whtml += "".Trim();
            // The same box as .buttonmenuright but filled solid #9a1515, with text, caret and rule
            // colours set to match. Its hover rule swaps in the same #104a7d as the plain button,
            // so the two look identical while hovered.
            whtml += ".buttonmenurightadmin {".Trim();
            whtml += "    bottom: 0px;".Trim();
            whtml += "    color: #9a1515;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    height: 50px;".Trim();
            whtml += "    left: 0px;".Trim();
            whtml += "    min-width: 50px;".Trim();
            whtml += "    position: relative;".Trim();
            whtml += "    right: 0px;".Trim();
            whtml += "    text-decoration: none solid #9a1515;".Trim();
            whtml += "    top: 0px;".Trim();
            whtml += "    vertical-align: middle;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    width: 50px;".Trim();
            whtml += "    column-rule-color: #9a1515;;".Trim();
            whtml += "    perspective-origin: 25px 25px;".Trim();
            whtml += "    transform-origin: 25px 25px;".Trim();
            whtml += "    user-select: none;".Trim();
            whtml += "    caret-color: #9a1515;;".Trim();
            whtml += "    background: #9a1515 none repeat scroll 0% 0% / auto padding-box border-box;".Trim();
            whtml += "    border-top: 0px outset rgb(221, 221, 221);".Trim();
            whtml += "    border-right: 0px outset rgb(221, 221, 221);".Trim();
            whtml += "    border-bottom: 0px outset rgb(221, 221, 221);".Trim();
            whtml += "    border-left: 1px solid rgba(255, 255, 255, 0.3);".Trim();
            whtml += "    font: normal normal normal normal 14px / normal Arial;".Trim();
            whtml += "    outline: #9a1515 none 0px;".Trim();
            whtml += "    padding: 0px;".Trim();
            whtml += "/*    transition: background-color 0.467s cubic-bezier(0.1, 0.9, 0.2, 1) 0.034s;*/".Trim();
            whtml += "}/*#BUTTON_2*/".Trim();
            whtml += "".Trim();
            whtml += ".buttonmenurightadmin:hover {".Trim();
            whtml += "    background: #104a7d none repeat scroll 0% 0% / auto padding-box border-box;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#viewmail fieldset {".Trim();
            whtml += "    padding: 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // A 50px black strip. The menu button, logo and title float left, and
            // .headerleftbutton items float right at 50px square. The 40px logo with 5px top and
            // bottom margins also adds up to 50px (5 + 40 + 5).
            whtml += "#header {".Trim();
            whtml += "    height: 50px;".Trim();
            whtml += "    background: #000000;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#menubutton {".Trim();
            whtml += "    float: left;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    width: 50px;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    height: 50px;".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "    background: #0078d7;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#menubutton img {".Trim();
            whtml += "    width: 32px;".Trim();
            whtml += "    height: 32px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#menubutton:hover {".Trim();
            whtml += "    background: #0e4f86;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#headertitle {".Trim();
            whtml += "    float: left;".Trim();
            whtml += "    line-height: 50px;".Trim();
            whtml += "    margin-left: 15px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#sharkboxlogo {".Trim();
            whtml += "    height: 40px;".Trim();
            whtml += "    margin-top: 5px;".Trim();
            whtml += "    margin-bottom: 5px;".Trim();
            whtml += "    float: left;".Trim();
            whtml += "    display:inline-block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#sharkboxlogo img {".Trim();
            whtml += "    width: 40px;".Trim();
            whtml += "    height: 40px;".Trim();
            whtml += "    margin-left: 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".headerleftbutton {".Trim();
            whtml += "    float: right;".Trim();
            whtml += "    width: 50px;".Trim();
            whtml += "    height: 50px;".Trim();
            whtml += "    color: #ffffff;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    background: none;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    border-left: 1px solid rgba(255, 255, 255, 0.3);".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".headerleftbutton:hover {".Trim();
            whtml += "    background: #104a7d;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // #wrapper is the page height minus the 50px header. Inside it, #sidebar (225px) and
            // #browser (100% − 225px) float side by side and together fill the width exactly.
            // Percentage heights resolve only when the parent has a set height, which html, body
            // and #wrapper each provide.
            whtml += "#wrapper {".Trim();
            whtml += "    height: calc(100% - 50px);".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#wrapper form[name=cache] {".Trim();
            whtml += "    height: 100%;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#sidebar {".Trim();
            whtml += "    width: 225px;".Trim();
            whtml += "    float: left;".Trim();
            whtml += "    height: 100%;".Trim();
            whtml += "    background: #f7f7f7;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#browser {".Trim();
            whtml += "    width: calc(100% - 225px);".Trim();
            whtml += "    float: left;".Trim();
            whtml += "    height: 100%;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Links in the 35px toolbar float left with 4px above and below, which leaves 35 − 4 −
            // 4 = 27px for the link itself.
            whtml += ".toolbar {".Trim();
            whtml += "    height: 35px;".Trim();
            whtml += "    background: #DEECF9;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".toolbar > a {".Trim();
            whtml += "    float: left;".Trim();
            whtml += "    margin-top: 4px;".Trim();
            whtml += "    margin-bottom: 4px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".toolbar .pager {".Trim();
            whtml += "    margin-top: 10px;".Trim();
            whtml += "    margin-bottom: 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The message list uses the same block-display arrangement as .ui-list-table. The
            // table takes the available height minus 70px, twice the 35px used by .toolbar and
            // .searchdiv, and its body takes that minus the 26px header row and scrolls
            // vertically. table-layout fixed and nowrap keep each row on one line.
            whtml += ".cachelistbeta {".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    height: calc(100% - 70px);".Trim();
            whtml += "    table-layout: fixed;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta thead {".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    background: #EFF6FC;".Trim();
            whtml += "    border-bottom: 1px solid #c7e0f4".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta thead tr {".Trim();
            whtml += "    height: 26px;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta thead tr th {".Trim();
            whtml += "    padding: 0 5px;".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "    text-overflow: ellipsis;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta tbody {".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    height: calc(100% - 26px);".Trim();
            whtml += "    overflow-y: auto;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta tbody tr {".Trim();
            whtml += "    height: 26px;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    border-bottom: 1px solid #c7e0f4".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta tbody tr:hover {".Trim();
            whtml += " background: #C7E0F4;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta tbody tr td {".Trim();
            whtml += "    padding: 0 5px;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "    text-overflow: ellipsis;".Trim();
            whtml += "    display: inline-block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Widths are percentages of the row. For a 1000px list, the toggle would be 20px but
            // is capped at 10px, the score is 100px (exactly its cap), the subject 430px and the
            // date 150px. From and to set no width, so they size to their content, up to 200px
            // each.
            whtml += ".cachelistbeta .list-toggle {".Trim();
            whtml += "    width: 2%;".Trim();
            whtml += "    text-align: center;".Trim();
            whtml += "    max-width: 10px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta .list-score {".Trim();
            whtml += "    width: 10%;".Trim();
            whtml += "    text-align: right;".Trim();
            whtml += "    max-width: 100px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta .list-subject {".Trim();
            whtml += "    width: 43%;".Trim();
            whtml += "    text-align: left;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The subject link is made a block that fills its cell, so the whole cell is clickable
            // and the ellipsis applies to the link text itself.
            whtml += ".cachelistbeta td.list-subject a {".Trim();
            whtml += "    display: block;".Trim();
            whtml += "    height: 100%;".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "    text-overflow: ellipsis;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta .list-date {".Trim();
            whtml += "    width: 15%;".Trim();
            whtml += "    text-align: left;".Trim();
            whtml += "    max-width: 200px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += ".cachelistbeta .list-from,".Trim();
            whtml += ".cachelistbeta .list-to {".Trim();
            whtml += "    text-align: left;".Trim();
            whtml += "    max-width: 200px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // The mobile pager, menu toggle, close bar and search helpers all start hidden; the
            // media blocks at the end switch them on for narrow screens.
            whtml += "#mobilepager {".Trim();
            whtml += "    display: none;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilepager select {".Trim();
            whtml += "    height: 35px;".Trim();
            whtml += "    width: 50px;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    padding: 5px;".Trim();
            whtml += "    background: none;".Trim();
            whtml += "    margin-right: 10px;".Trim();
            whtml += "    font-weight: bold;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilemenutoggle {".Trim();
            whtml += "    display: none;".Trim();
            whtml += "    margin-top: 2px;".Trim();
            whtml += "    margin-bottom: 2px;".Trim();
            whtml += "    height: 31px;".Trim();
            whtml += "    width: 31px;".Trim();
            whtml += "    padding-right: 10px;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    border-right: 2px solid #cccccc;".Trim();
            whtml += "    background: none;".Trim();
            whtml += "    float: left;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilemenutoggle img {".Trim();
            whtml += "    height: 31px;".Trim();
            whtml += "    width: 31px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilemenuclose {".Trim();
            whtml += "    display: none;".Trim();
            whtml += "    width: 100%;".Trim();
            whtml += "    cursor: pointer;".Trim();
            whtml += "    background: #DEECF9;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilemenuclose img {".Trim();
            whtml += "    width: 27px;".Trim();
            whtml += "    margin-top: 4px;".Trim();
            whtml += "    margin-bottom: 4px;".Trim();
            whtml += "    margin-left: 4px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#statschart {".Trim();
            whtml += "    margin: 0 auto;".Trim();
            whtml += "    max-width: 710px;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#addtowblist,".Trim();
            whtml += "#wblistuser,".Trim();
            whtml += "#wblistadmin {".Trim();
            whtml += "    margin: 20px auto;".Trim();
            whtml += "    max-width: 500px;".Trim();
            whtml += "    display: block;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#tooltip {".Trim();
            whtml += "    width: auto;".Trim();
            whtml += "    border-radius: 2px;".Trim();
            whtml += "    padding-right: 20px !important;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#tooltip h3 {".Trim();
            whtml += "    font-size: 12px !important;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#tooltip .url {".Trim();
            whtml += "    display: none !important;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilesearchhelp {".Trim();
            whtml += "    display: none;".Trim();
            whtml += "    font-size: 14px;".Trim();
            whtml += "    padding: 0 10px;".Trim();
            whtml += "    line-height: 35px;".Trim();
            whtml += "    height: 35px;".Trim();
            whtml += "    max-width: 200px;".Trim();
            whtml += "    white-space: nowrap;".Trim();
            whtml += "    overflow: hidden;".Trim();
            whtml += "    text-overflow: ellipsis;".Trim();
            whtml += "    vertical-align: middle;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilesearchclear {".Trim();
            whtml += "    display: none;".Trim();
            whtml += "    vertical-align: middle;".Trim();
            whtml += "    border: none;".Trim();
            whtml += "    background: none;".Trim();
            whtml += "    height: 35px;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            whtml += "#mobilesearchclear img {".Trim();
            whtml += "    width: 21px;".Trim();
            whtml += "    margin: 7px 0;".Trim();
            whtml += "}".Trim();
            whtml += "".Trim();
            // Breakpoints are max-width queries, so a narrower screen matches several at once and
            // applies them in source order. At 700px the 900px and 768px blocks apply but not the
            // 680px one. At 420px the 450px block also shrinks the title to 12px, and at 390px the
            // 400px block hides it. Rules inside a block keep normal cascade order, so they
            // override base rules of equal specificity.
            whtml += "/* RESPONSIVE BREAKPOINTS */".Trim();
            whtml += "@media screen and (max-width: 900px) {".Trim();
            whtml += "    .toolbar .pager {".Trim();
            whtml += "        display: none;".Trim();
            whtml += "    }".Trim();
            whtml += "    #mobilemenuclose {".Trim();
            whtml += "        display: block;".Trim();
            whtml += "    }".Trim();
            whtml += "    #mobilepager {".Trim();
            whtml += "        display: block;".Trim();
            whtml += "        float: right;".Trim();
            whtml += "    }".Trim();
            whtml += "    #browser {".Trim();
            whtml += "        height: 100%;".Trim();
            whtml += "    }".Trim();
            whtml += "}".Trim();
            // Below 769px the sidebar becomes an absolutely positioned overlay, 80% wide and
            // hidden, and the list takes the full width. The toggle button appears, and the list
            // drops its toolbar links plus the score, toggle, from and to columns, keeping subject
            // and date with taller 35px rows.
            whtml += "@media screen and (max-width: 768px) {".Trim();
            whtml += "    #sidebar {".Trim();
            whtml += "        width: 80%;".Trim();
            whtml += "        display: none;".Trim();
            whtml += "        position: absolute;".Trim();
            whtml += "        box-shadow: 1px 0 1px 1px rgba(0,0,0,0.2);".Trim();
            whtml += "    }".Trim();
            whtml += "    #browser {".Trim();
            whtml += "        float: none;".Trim();
            whtml += "        width: 100%;".Trim();
            whtml += "    }".Trim();
            whtml += "    #mobilemenutoggle {".Trim();
            whtml += "        display: block;".Trim();
            whtml += "    }".Trim();
            whtml += "    .styledform {".Trim();
            whtml += "        width: 90%;".Trim();
            whtml += "        min-width: 0;".Trim();
            whtml += "    }".Trim();
            whtml += "    .styledform label {".Trim();
            whtml += "        width: auto;".Trim();
            whtml += "    }".Trim();
            whtml += "    .toolbar > a,".Trim();
            whtml += "    .cachelistbeta .list-score,".Trim();
            whtml += "    .cachelistbeta .list-toggle,".Trim();
            whtml += "    .cachelistbeta .list-from,".Trim();
            whtml += "    .cachelistbeta .list-to {".Trim();
            whtml += "        display: none;".Trim();
            whtml += "    }".Trim();
            whtml += "    .cachelistbeta .list-subject {".Trim();
            whtml += "        width: calc(65% - 20px);".Trim();
            whtml += "    }".Trim();
            whtml += "    .cachelistbeta .list-date {".Trim();
            whtml += "        width: 45%;".Trim();
            whtml += "    }".Trim();
            whtml += "    .cachelistbeta td.list-subject {".Trim();
            whtml += "        font-size: 16px;".Trim();
            whtml += "        line-height: 35px;".Trim();
            whtml += "    }".Trim();
            whtml += "    .cachelistbeta tbody {".Trim();
            whtml += "        overflow-x: hidden;".Trim();
            whtml += "    }".Trim();
            whtml += "    .cachelistbeta tbody tr {".Trim();
            whtml += "        height: 35px;".Trim();
            whtml += "    }".Trim();
            whtml += "    #mobilesearchhelp,".Trim();
            whtml += "    #mobilesearchclear {".Trim();
            whtml += "        display: inline-block;".Trim();
            whtml += "    }".Trim();
            whtml += "}".Trim();
            whtml += "@media screen and (max-width: 680px) {".Trim();
            whtml += "    #sandboxenabled {".Trim();
            whtml += "        display: none;".Trim();
            whtml += "    }".Trim();
            whtml += "}".Trim();
            whtml += "@media screen and (max-width: 450px) {".Trim();
            whtml += "    #headertitle {".Trim();
            whtml += "        font-size: 12px;".Trim();
            whtml += "    }".Trim();
            whtml += "}".Trim();
            whtml += "@media screen and (max-width: 400px) {".Trim();
            whtml += "    #headertitle {".Trim();
            whtml += "        display: none;".Trim();
            whtml += "    }".Trim();
            whtml += "}".Trim();
            whtml += "      ".Trim();
            // The sheet and head end here and the body is opened but not closed. The text becomes
            // a complete document only when getHtmlPostfix's closing tags follow whatever body
            // content is added.
            whtml += "        </style>".Trim();
            whtml += "</head>".Trim();
            whtml += "<body>".Trim();
            return whtml;
        }

        /// <summary>
        /// Returns the closing body and html tags that getHtmlPrefix leaves open. Unlike the
        /// prefix, these fragments are appended without Trim, so they reach the output exactly as
        /// written.
        /// </summary>
        public string getHtmlPostfix()
        {
            var whtml = "";
          
            whtml += "</body>";
            whtml += "</html > ";
            return whtml;
        }

        /// <summary>
        /// Returns a file's lines joined into one string, each as prefix + line + postfix. ReadLine
        /// strips line endings (\n, \r\n or \r), so line breaks appear only if prefix or postfix
        /// supply them. With escaping on, the line say "hi" with prefix "&lt;p&gt;" and postfix
        /// "&lt;/p&gt;" becomes &lt;p&gt;say \"hi\"&lt;/p&gt;. An empty file gives an empty string,
        /// and an empty line gives just prefix + postfix.
        /// </summary>
        public string readFileLineByLine(string filePath, string prefix = "", string postfix = "", bool escapeDoubleQuotes = true)
        {
            string line;

            StringBuilder sb = new StringBuilder();
            // The StreamReader constructor throws if the path is null, empty or names a missing
            // file, so nothing is returned in those cases. It detects a byte order mark and
            // otherwise decodes the file as UTF-8.
            StreamReader file = new StreamReader(filePath);
            // ReadLine returns null only at end of file. An empty line comes back as "" and still
            // passes through the loop body.
            while ((line = file.ReadLine()) != null)
            {
                if (escapeDoubleQuotes)
                {
                    // Each double quote becomes backslash plus quote, so a line with three quotes
                    // grows by three characters. Other characters pass through unchanged.
                    line = line.Replace("\"", "\\\"");
                }

                // The format string only places the three arguments; braces inside prefix, line or
                // postfix are not parsed, so a line containing {0} is copied literally. A null
                // prefix or postfix formats as an empty string.
                sb.AppendFormat("{0}{1}{2}", prefix, line, postfix);
            }

            // Close releases the underlying file handle once every line has been read and
            // appended.
            file.Close();

            return sb.ToString();
        }
    }
}
