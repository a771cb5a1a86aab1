<?xml version="1.0" encoding="utf-8"?>
<!-- The request on account: the bill's payer and its details, each linked plan's spots with
     their costs, the additional services and the totals. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:tractt="urn:www.tract.ru:solrovan2:report-template" exclude-result-prefixes="tractt">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <tractt:field name="billNumber">Bill number</tractt:field>
  <tractt:field name="billDate">Bill date</tractt:field>
  <tractt:field name="contractor">Payer</tractt:field>
  <tractt:field name="juridicalDetails">Payer's details</tractt:field>
  <tractt:field name="manager">Manager</tractt:field>
  <tractt:field name="rollCount">Spots</tractt:field>
  <tractt:field name="rollPrice">Price of a spot</tractt:field>
  <tractt:field name="TotalPrice">Total</tractt:field>
  <tractt:field name="TotalPriceWithVat">Total with VAT</tractt:field>
  <xsl:variable name="header" select="/tractt:tract-data/tractt:header"/>
  <xsl:template match="/tractt:tract-data">
    <html>
      <body>
        <h2>Request on account <xsl:value-of select="$header/billNumber"/> of <xsl:value-of select="$header/billDate"/></h2>
        <p>Payer: <xsl:value-of select="$header/contractor"/></p>
        <table border="1">
          <xsl:for-each select="report-data[@tableName = 'attrInfo']/tractt:item">
            <tr><td><xsl:value-of select="attrName"/></td><td><xsl:value-of select="attrValue"/></td></tr>
          </xsl:for-each>
        </table>
        <p>Manager: <xsl:value-of select="$header/manager"/></p>
        <xsl:for-each select="report-data[@tableName = 'spotsInfo']">
          <h3><xsl:value-of select="tractt:MediaPlan/Name"/>: <xsl:value-of select="tractt:MediaPlan/Network"/>, <xsl:value-of select="tractt:MediaPlan/Schedule"/>, <xsl:value-of select="tractt:MediaPlan/BeginDate"/> - <xsl:value-of select="tractt:MediaPlan/EndDate"/></h3>
          <table border="1">
            <tr><th>No.</th><th>Spot</th><th>Count</th><th>Bonus</th><th>Cost</th><th>With VAT</th><th>Discounted</th><th>Discounted with VAT</th><th>A spot</th><th>A spot discounted</th></tr>
            <xsl:for-each select="tractt:Spot">
              <tr>
                <td><xsl:value-of select="PlanNumber"/></td>
                <td><xsl:value-of select="Text"/></td>
                <td><xsl:value-of select="Count"/></td>
                <td><xsl:value-of select="BonusCount"/></td>
                <td><xsl:value-of select="Cost"/></td>
                <td><xsl:value-of select="CostWithVat"/></td>
                <td><xsl:value-of select="DiscountCost"/></td>
                <td><xsl:value-of select="DiscountCostWithVat"/></td>
                <td><xsl:value-of select="MiddleOneSpotCost"/></td>
                <td><xsl:value-of select="MiddleOneSpotDiscountCost"/></td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
        <table border="1">
          <xsl:for-each select="report-data[@tableName = 'additionServiceInfo']/tractt:AccountService">
            <tr><td><xsl:value-of select="ServiceName"/></td><td><xsl:value-of select="ServiceCost"/></td></tr>
          </xsl:for-each>
        </table>
        <p>Spots: <xsl:value-of select="$header/rollCount"/>, a spot: <xsl:value-of select="$header/rollPrice"/></p>
        <p>Total: <xsl:value-of select="$header/TotalPrice"/>, with VAT: <xsl:value-of select="$header/TotalPriceWithVat"/></p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
