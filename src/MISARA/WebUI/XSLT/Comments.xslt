<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
    <xsl:param name="ResultSet" select="0" />
    <xsl:param name="CommentingDate" />

    <xsl:template match="/comment">
        <div class="comment" id="{@id}">
            <p><xsl:value-of select="message" /></p>
            <xsl:if test="$ResultSet = 1">
                <small><xsl:value-of select="$CommentingDate" /></small>
            </xsl:if>
        </div>
    </xsl:template>
</xsl:stylesheet>
