/*
 * Reads the message tables: a row found by key is the same object as the one found by its ID, and
 * a key with no row gives an empty string.
 */
using MyTable;
using Xunit;

[Collection("Engine")]
public class TableTests
{
    [Fact]
    public void RowsReadByIdAndKeyAndMissingMessageIsEmpty()
    {
        InGameSystemMessageData byKey = Table<InGameSystemMessageData>.GetProperty("Cancel");
        Assert.Same(byKey, Table<InGameSystemMessageData>.GetProperty(byKey.ID));
        Assert.Equal("Cancel", byKey.Text);
        Assert.Equal("OK", InGameSystemMessage.GetPropertyFromLanguage("Ok"));
        Assert.Equal(string.Empty, InGameMessageTable.GetPropertyFromLanguage("NoSuchKey"));
    }
}
