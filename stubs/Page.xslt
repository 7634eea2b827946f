<?xml version="1.0"?>
<!-- Stand-in for the phone's markup compiler: the partial class of a XAML page, with a field for each
     named element and an InitializeComponent that sets their text and joins their events. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text"/>
  <xsl:template match="/*">
    <xsl:variable name="named" select="//*[@x:Name]"/>
    <xsl:value-of select="concat('namespace ', substring-before(@x:Class, '.'), '&#10;{&#10;using System.Windows.Controls;&#10;using System.Windows.Shapes;&#10;&#10;public partial class ', substring-after(@x:Class, '.'), '&#10;{&#10;')"/>
    <xsl:for-each select="$named">
      <xsl:value-of select="concat('internal ', local-name(), ' ', @x:Name, ' = new ', local-name(), '();&#10;')"/>
    </xsl:for-each>
    <xsl:text>&#10;private void InitializeComponent()&#10;{&#10;</xsl:text>
    <xsl:for-each select="$named/@Text | $named/@Content">
      <xsl:value-of select="concat(../@x:Name, '.', name(), ' = &quot;', ., '&quot;;&#10;')"/>
    </xsl:for-each>
    <xsl:for-each select="$named/@Click | $named/@SelectionChanged">
      <xsl:value-of select="concat(../@x:Name, '.', name(), ' += ', ., ';&#10;')"/>
    </xsl:for-each>
    <xsl:text>}&#10;}&#10;}&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
