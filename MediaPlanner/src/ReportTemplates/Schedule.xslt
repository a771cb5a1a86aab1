<?xml version="1.0" encoding="utf-8"?>
<!-- The grid occupancy: a row per block time, a cell per day with the spots' count and the
     seconds shown (free or occupied), then the row's translations and their price. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:tractt="urn:www.tract.ru:solrovan2:report-template" exclude-result-prefixes="tractt">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <tractt:field name="schedule">Schedule</tractt:field>
  <tractt:field name="schedule-name">Schedule's name</tractt:field>
  <tractt:field name="from-date">From</tractt:field>
  <tractt:field name="to-date">To</tractt:field>
  <tractt:field name="released-count">Positions</tractt:field>
  <xsl:variable name="header" select="/tractt:tract-data/tractt:header"/>
  <xsl:template match="/tractt:tract-data">
    <html>
      <body>
        <h2>Grid occupancy: <xsl:value-of select="$header/schedule"/> (<xsl:value-of select="$header/schedule-name"/>), <xsl:value-of select="$header/from-date"/> - <xsl:value-of select="$header/to-date"/></h2>
        <p>Positions: <xsl:value-of select="$header/released-count"/></p>
        <table border="1">
          <xsl:for-each select="report-data/tractt:row">
            <tr>
              <xsl:choose>
                <xsl:when test="position() = 1">
                  <xsl:for-each select="*"><th><xsl:value-of select="@text"/><xsl:value-of select="text()"/></th></xsl:for-each>
                </xsl:when>
                <xsl:otherwise>
                  <td><xsl:value-of select="time"/>, <xsl:value-of select="block_name"/></td>
                  <xsl:for-each select="*[starts-with(name(), 'day')]">
                    <td title="{@occupied} s of {@duration} s, {@count} spots">
                      <xsl:if test="@empty_block = 'true'"><xsl:attribute name="class">disabled</xsl:attribute></xsl:if>
                      <xsl:value-of select="@count"/> / <xsl:value-of select="@text"/>
                    </td>
                  </xsl:for-each>
                  <td><xsl:value-of select="translation-count"/></td>
                  <td><xsl:value-of select="translation-price"/></td>
                  <td><xsl:value-of select="total"/></td>
                </xsl:otherwise>
              </xsl:choose>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
