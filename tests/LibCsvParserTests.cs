/*
 * Checks LibCsvParser.CSVLoad's grid, indexed by row and then column. A trailing CRLF adds no row,
 * quoted fields keep their commas, doubled quotes become one, and an empty field stays empty.
 */
using Xunit;

public class LibCsvParserTests
{
	[Fact]
	public void CrlfCsvGivesTheGridOfItsRowsAndColumns()
	{
		string[,] grid = LibCsvParser.CSVLoad("Rate,No,Type\r\n30,1,Banner\r\n20,2,Icon\r\n");

		Assert.Equal(3, grid.GetLength(0));
		Assert.Equal(3, grid.GetLength(1));
		Assert.Equal("Rate", grid[0, 0]);
		Assert.Equal("1", grid[1, 1]);
		Assert.Equal("Icon", grid[2, 2]);
	}

	[Fact]
	public void QuotedFieldsKeepTheirCommasAndDoubledQuotesBecomeOne()
	{
		string[,] grid = LibCsvParser.CSVLoad("\"a,b\",\"say \"\"hi\"\"\",,c\r\n");

		Assert.Equal("a,b", grid[0, 0]);
		Assert.Equal("say \"hi\"", grid[0, 1]);
		Assert.Equal("", grid[0, 2]);
		Assert.Equal("c", grid[0, 3]);
	}
}
