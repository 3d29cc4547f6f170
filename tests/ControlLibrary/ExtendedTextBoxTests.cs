/*
 * Checks how ExtendedTextBox reads its text as numbers: a whole number gives both values, a
 * fraction gives 0 as an int, empty text counts as a double of 0, and non-numbers give 0 from
 * both.
 */
using ControlLibrary;
using Xunit;

namespace Tests.ControlLibrary
{
	public class ExtendedTextBoxTests
	{
		[Fact]
		public void NumbersFromText()
		{
			ExtendedTextBox box = new ExtendedTextBox();
			box.Text = "12";
			Assert.True(box.IsDouble());
			Assert.Equal(12, box.GetValueAsInt());
			box.Text = "2.5";
			Assert.Equal(2.5, box.GetValueAsDouble());
			Assert.Equal(0, box.GetValueAsInt());

			box.Text = "";
			Assert.True(box.IsDouble());
			Assert.Equal(0, box.GetValueAsDouble());
			box.Text = "abc";
			Assert.False(box.IsDouble());
			Assert.Equal(0, box.GetValueAsInt());
			Assert.Equal(0, box.GetValueAsDouble());
		}
	}
}
