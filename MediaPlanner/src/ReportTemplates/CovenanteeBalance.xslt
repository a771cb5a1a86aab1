<?xml version="1.0" encoding="utf-8"?>
<!-- The contractor balance: the contractor's bills, what was paid and the balance (paid - sum). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:tractt="urn:www.tract.ru:solrovan2:report-template" exclude-result-prefixes="tractt">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <tractt:field name="covenantee">Contractor</tractt:field>
  <xsl:template match="/tractt:tract-data">
    <html>
      <body>
        <h2>Balance: <xsl:value-of select="tractt:header/covenantee"/></h2>
        <table border="1">
          <tr><th>Media plans</th><th>Payer</th><th>Date</th><th>Bill</th><th>Sum</th><th>Paid</th><th>Balance</th></tr>
          <xsl:for-each select="report-data/tractt:item">
            <tr>
              <td><xsl:for-each select="mediaplans/tractt:mp_item"><xsl:value-of select="mediaPlan"/><br/></xsl:for-each></td>
              <td><xsl:value-of select="juridicalPerson"/></td>
              <td><xsl:value-of select="accountDate"/></td>
              <td><xsl:value-of select="accountNumber"/></td>
              <td><xsl:value-of select="accountSum"/></td>
              <td><xsl:value-of select="paymentsSum"/></td>
              <td><xsl:value-of select="balanceSum"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
