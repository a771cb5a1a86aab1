<?xml version="1.0" encoding="utf-8"?>
<!-- The media plan report: the plan's grid (a row per block time, the plan's spots per day),
     the totals, and on request its spots and discounts. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:tractt="urn:www.tract.ru:solrovan2:report-template" exclude-result-prefixes="tractt">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <tractt:field name="hide_empty_cells">true</tractt:field>
  <tractt:field name="hide_empty_rows">true</tractt:field>
  <tractt:field name="show_discounts">true</tractt:field>
  <tractt:field name="one_month_only">false</tractt:field>
  <tractt:field name="mediaplan">Media plan</tractt:field>
  <tractt:field name="covenantee">Contractor</tractt:field>
  <tractt:field name="network">Network</tractt:field>
  <tractt:field name="schedule">Schedule</tractt:field>
  <tractt:field name="from-date">From</tractt:field>
  <tractt:field name="to-date">To</tractt:field>
  <tractt:field name="total-count">Spots</tractt:field>
  <tractt:field name="total-cost">Cost</tractt:field>
  <tractt:field name="discount">Discount, %</tractt:field>
  <tractt:field name="total-with-discount">Cost with the discount</tractt:field>
  <xsl:variable name="header" select="/tractt:tract-data/tractt:header"/>
  <xsl:template match="/tractt:tract-data">
    <html>
      <body>
        <h2><xsl:value-of select="$header/mediaplan"/> (<xsl:value-of select="$header/covenantee"/>)</h2>
        <p><xsl:value-of select="$header/network"/>, <xsl:value-of select="$header/schedule"/>: <xsl:value-of select="$header/from-date"/> - <xsl:value-of select="$header/to-date"/></p>
        <table border="1">
          <xsl:for-each select="report-data[not(@tableName)]/tractt:row">
            <tr><xsl:for-each select="*"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
          </xsl:for-each>
        </table>
        <p>Spots: <xsl:value-of select="$header/total-count"/>, cost: <xsl:value-of select="$header/total-cost"/>, discount: <xsl:value-of select="$header/discount"/> %, with the discount: <xsl:value-of select="$header/total-with-discount"/></p>
        <xsl:if test="report-data[@tableName = 'spots']">
          <table border="1">
            <tr><th>No.</th><th>Spot</th><th>Seconds</th><th>Count</th><th>Bonus</th></tr>
            <xsl:for-each select="report-data[@tableName = 'spots']/tractt:spot">
              <tr><td><xsl:value-of select="number"/></td><td><xsl:value-of select="text"/></td><td><xsl:value-of select="duration"/></td><td><xsl:value-of select="count"/></td><td><xsl:value-of select="bonus"/></td></tr>
            </xsl:for-each>
          </table>
        </xsl:if>
        <xsl:for-each select="report-data[@tableName = 'discounts']/tractt:discount">
          <p><xsl:value-of select="name"/>: <xsl:value-of select="value"/> %</p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
