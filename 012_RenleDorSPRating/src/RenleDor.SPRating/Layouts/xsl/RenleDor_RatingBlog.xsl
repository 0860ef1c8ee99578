<?xml version="1.0" encoding="utf-8"?>
<!-- The XslLink that Blog Rating gives the blog's post views: each post with its title, body and rating, and the links to rate it and to read its votes. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="no" />
  <xsl:param name="HttpVDir" />
  <xsl:param name="List" />
  <xsl:template match="/">
    <xsl:for-each select="dsQueryResponse/Rows/Row">
      <div class="ms-PostWrapper">
        <h3 class="ms-PostTitle"><xsl:value-of select="@Title" /></h3>
        <div class="ms-PostBody"><xsl:value-of select="@Body" disable-output-escaping="yes" /></div>
        <div class="ms-PostFooter">
          <a href="{$HttpVDir}/_layouts/RenleDor.SPRating/ItemRating.aspx?List={$List}&amp;id={@ID}">
            <xsl:choose>
              <xsl:when test="string-length(@RateValue) &gt; 2"><img border="0" title="{@RateValue}" src="/_layouts/images/RenleDor.SPRating/rating_{substring(@RateValue, 2, 1)}.gif" /></xsl:when>
              <xsl:otherwise>No Rating +Add your own</xsl:otherwise>
            </xsl:choose>
          </a>
          <xsl:text> </xsl:text>
          <a href="{$HttpVDir}/_layouts/RenleDor.SPRating/ItemReport.aspx?List={$List}&amp;Id={@ID}">Show Comments</a>
        </div>
      </div>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
