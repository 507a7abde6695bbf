<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for Silverlight's markup compile: writes a view's partial class, one internal field per
     x:Name and InitializeComponent, which loads the embedded view and finds each named element. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text" />
  <xsl:param name="uri" />
  <xsl:template match="/*">// Made by Xaml.xslt from the view.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace <xsl:value-of select="substring-before(@x:Class, '.')" />
{
    partial class <xsl:value-of select="substring-after(@x:Class, '.')" />
    {
<xsl:for-each select="//*[@x:Name]">        internal <xsl:value-of select="concat(local-name(), ' ', @x:Name)" />;
</xsl:for-each>
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new System.Uri("<xsl:value-of select="$uri" />", System.UriKind.Relative));
<xsl:for-each select="//*[@x:Name]">            this.<xsl:value-of select="@x:Name" /> = (<xsl:value-of select="local-name()" />)FindName("<xsl:value-of select="@x:Name" />");
</xsl:for-each>        }
    }
}
</xsl:template>
</xsl:stylesheet>
