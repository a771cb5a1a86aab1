<?xml version="1.0" encoding="utf-8"?>
<!-- The technical report of a schedule's day: each position's spot and whether it went on air. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:tractt="urn:www.tract.ru:solrovan2:report-template" exclude-result-prefixes="tractt">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <tractt:field name="analys-date">Day</tractt:field>
  <tractt:field name="schedule">Schedule</tractt:field>
  <tractt:field name="total-released">Released</tractt:field>
  <tractt:field name="total-not-released">Not released</tractt:field>
  <xsl:template match="/tractt:tract-data">
    <html>
      <body>
        <h2>Technical report: <xsl:value-of select="tractt:header/schedule"/>, <xsl:value-of select="tractt:header/analys-date"/></h2>
        <table border="1">
          <tr><th>On air</th><th>Spot</th><th>Released</th></tr>
          <xsl:for-each select="report-data/tractt:item">
            <tr>
              <td><xsl:value-of select="date"/></td>
              <td><xsl:value-of select="roll"/></td>
              <td><xsl:value-of select="released"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <p>Released: <xsl:value-of select="tractt:header/total-released"/></p>
        <p>Not released: <xsl:value-of select="tractt:header/total-not-released"/></p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
