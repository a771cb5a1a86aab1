<?xml version="1.0" encoding="utf-8"?>
<!-- The playlist for a period (the extended report): for each schedule and day, the spots on air in
     time order with their plans, clients and recordings, then each plan's money. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:tractt="urn:www.tract.ru:solrovan2:report-template" exclude-result-prefixes="tractt">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <tractt:field name="used_by_month">true</tractt:field>
  <xsl:template match="/report">
    <html>
      <body>
        <xsl:for-each select="schedule">
          <h2><xsl:value-of select="name"/> (<xsl:value-of select="user_name"/>): <xsl:value-of select="/report/@from"/> - <xsl:value-of select="/report/@to"/><xsl:if test="manager != ''">, <xsl:value-of select="manager"/></xsl:if></h2>
          <table border="1">
            <tr><th>Day</th><th>From</th><th>To</th><th>Media plan</th><th>Client</th><th>Spot</th><th>Seconds</th><th>Placement</th><th>Exits</th><th>Bonus</th><th>Attributes</th><th>File</th></tr>
            <xsl:for-each select="date">
              <xsl:for-each select="mediaplan/spot">
              <xsl:sort select="out_time/begin"/>
              <tr>
                <td><xsl:value-of select="../../value"/></td>
                <td><xsl:value-of select="out_time/begin"/></td>
                <td><xsl:value-of select="out_time/end"/></td>
                <td><xsl:value-of select="../name"/></td>
                <td><xsl:value-of select="../client/name"/></td>
                <td><xsl:value-of select="name"/></td>
                <td><xsl:value-of select="really_length"/></td>
                <td><xsl:value-of select="position"/></td>
                <td><xsl:value-of select="exit_count"/></td>
                <td><xsl:value-of select="bonus_count"/></td>
                <td><xsl:for-each select="attributes/attribute"><xsl:value-of select="name"/>: <xsl:for-each select="attr_values/attr_value"><xsl:if test="position() > 1">, </xsl:if><xsl:value-of select="name"/></xsl:for-each></xsl:for-each></td>
                <td><xsl:value-of select="out_time/attach"/></td>
              </tr>
              </xsl:for-each>
            </xsl:for-each>
          </table>
          <table border="1">
            <tr><th>Media plan</th><th>Payment</th><th>Cost</th><th>Paid</th><th>Debt</th></tr>
            <xsl:for-each select="date/mediaplan[cost][not(id = preceding::mediaplan/id)]">
              <tr>
                <td><xsl:value-of select="name"/></td>
                <td><xsl:value-of select="payment_type"/></td>
                <td><xsl:value-of select="cost/cost_with_discount"/></td>
                <td><xsl:value-of select="cost/payed"/></td>
                <td><xsl:value-of select="cost/debt"/></td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
