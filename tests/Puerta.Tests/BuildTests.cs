/*
 * Checks that the filtro helpers strip what their values may not hold, and that a form and a
 * resource load.
 */
using Xunit;

namespace Puerta.Tests
{
    public class BuildTests
    {
        [Fact]
        public void Filters_keep_only_what_their_values_may_hold()
        {
            Assert.Equal("JUAN PEREZ 12, CASA #3", filtro.texto(" JUAN PEREZ' 12, CASA #3;\""));
            Assert.Equal(filtro.texto("A'B C"), filtro.texto(filtro.texto("A'B C")));
            // The substring is "ABC-123'", so the expected "ABC123" requires pl to drop the dash
            // and the quote; the next line shows that pl keeps an asterisk but drops spaces.
            Assert.Equal("ABC123", filtro.pl("ABC-123' or '1'='1".Substring(0, 8)));
            Assert.Equal("*AB1", filtro.pl("*AB 1"));
            Assert.Equal("", filtro.pl(""));
            Assert.Equal("1024", filtro.entero("1,024 x"));
            Assert.Equal("", filtro.entero("abc"));
        }

        [Fact]
        public void Every_form_opens_with_its_resources()
        {
            using (var f = new FrmRepFechaHora()) Assert.NotNull(f.Icon);
            Assert.NotNull(Properties.Resources.Rostro);
        }
    }
}
