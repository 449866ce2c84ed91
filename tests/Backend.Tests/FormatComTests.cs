/*
 * Pins down how the formatting helpers convert, escape, pad and round values, including the same
 * conversions applied in place to GridView cells and to text boxes found by ID. Bad or null input
 * falls back to zero or an empty string instead of throwing.
 */
using System;
using System.Web.UI.WebControls;
using Xunit;

namespace Backend.Tests
{
    public class FormatComTests
    {
        [Fact]
        public void ConversionsCutAtThePointAndFallBackToZero()
        {
            // ToInt drops everything from the decimal point on, so "12.7" gives 12 and "-3.9"
            // gives -3, a truncation and not a rounding; ".5" leaves nothing before the point and
            // gives 0.
            Assert.Equal(12, FormatCom.ToInt("12.7"));
            Assert.Equal(-3, FormatCom.ToInt("-3.9"));
            Assert.Equal(0, FormatCom.ToInt(".5"));
            Assert.Equal(0, FormatCom.ToInt("abc"));
            Assert.Equal(8, FormatCom.ToInt(8.99m));
            Assert.Equal(0, FormatCom.ToInt((object)null));
            Assert.Equal(12, FormatCom.ToInt32("12.7"));
            // The string overload of ToLong does not cut at the point: "12.5" fails to parse and
            // yields 0, while the decimal overload truncates 12.9 to 12.
            Assert.Equal(0, FormatCom.ToLong("12.5"));
            Assert.Equal(12, FormatCom.ToLong(12.9m));
            // 40000 is above short's maximum of 32767, so the out-of-range value falls back to 0.
            Assert.Equal(0, FormatCom.ToShort(40000.5m));
            Assert.Equal(3.25m, FormatCom.ToDecimal("3.25"));
            Assert.Equal(0m, FormatCom.ToDecimal((object)"x"));
            Assert.Equal(2.5, FormatCom.ToDouble((object)"2.5"));
            Assert.True(FormatCom.IsReal("1e3"));
        }

        [Fact]
        public void StringEscapesInOrder()
        {
            // "&amp;" is replaced after "&lt;", so the "&lt;" it produces is not decoded a second
            // time.
            Assert.Equal("&lt;", FormatCom.String("&amp;lt;"));
            // Doubled single quotes become one full-width quote, "&nbsp;" a space, "&quot;" a
            // double quote and "<br>" a newline.
            Assert.Equal("a＇b \"c\"\n", FormatCom.String("a''b&nbsp;&quot;c&quot;<br>"));
            Assert.Equal("", FormatCom.ToString(null));
        }

        [Fact]
        public void Padding()
        {
            // Both pad helpers keep the rightmost characters when the input is longer than the
            // width, so "12345" at width 3 gives "345".
            Assert.Equal("  ab", FormatCom.LeftNullStr("ab", 4));
            Assert.Equal("345", FormatCom.LeftNullStr("12345", 3));
            Assert.Equal("00042", FormatCom.LeftzeroStr("42", 5));
            Assert.Equal("345", FormatCom.LeftzeroStr("12345", 3));
        }

        [Fact]
        public void NumberPriceMoneyAndKeepDigit()
        {
            Assert.Equal("4", FormatCom.Number(3.5m));
            Assert.Equal("0", FormatCom.Number((object)null));
            // 2.345 gives 2.35, so Price rounds this midpoint up and not to even.
            Assert.Equal("2.35", FormatCom.Price("2.345"));
            Assert.Equal("0.00", FormatCom.Money((decimal?)null));
            Assert.Equal("1.50", FormatCom.Money(1.5));
            Assert.Equal("0.000", FormatCom.KeepDigit("abc", 3));
        }

        [Fact]
        public void GridViewRowCellsAndTextBoxes()
        {
            GridViewRow row = new GridViewRow(0, 0, DataControlRowType.DataRow, DataControlRowState.Normal);
            row.Cells.Add(new TableCell { Text = "3.456" });
            row.Cells.Add(new TableCell { Text = "&nbsp;" });
            TableCell cell = new TableCell();
            cell.Controls.Add(new TextBox { ID = "txtPrice", Text = " -12.3 " });
            cell.Controls.Add(new TextBox { ID = "txtNum", Text = "7.5" });
            row.Cells.Add(cell);
            GridViewRowEventArgs e = new GridViewRowEventArgs(row);

            // The GridView overloads rewrite the cell text or the named text box in place: "3.456"
            // becomes "3.46" and the "&nbsp;" cell becomes "0".
            FormatCom.Money(e, 0);
            FormatCom.Number(e, 1);
            // With true as the last argument the result loses the spaces and the minus sign, so "
            // -12.3 " becomes "12.30".
            FormatCom.KeepDigit(e, "txtPrice", 2, true);
            FormatCom.Number(e, "txtNum");

            Assert.Equal("3.46", row.Cells[0].Text);
            Assert.Equal("0", row.Cells[1].Text);
            Assert.Equal("12.30", ((TextBox)row.FindControl("txtPrice")).Text);
            Assert.Equal("8", ((TextBox)row.FindControl("txtNum")).Text);
            // A missing text box ID is not skipped; Price uses the failed lookup and throws.
            Assert.Throws<NullReferenceException>(() => FormatCom.Price(e, "noSuchBox"));
        }
    }
}
