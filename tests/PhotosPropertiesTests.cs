/*
 * Checks that all 69 string resources return non-empty text, that the OK button reads OK, and that
 * the default settings object exists.
 */
using System.Linq;
using Photos.Properties;
using Xunit;

public class PhotosPropertiesTests
{
    [Fact]
    public void EveryResourceReturnsText()
    {
        var strings = typeof(Resources).GetProperties().Where(p => p.PropertyType == typeof(string)).ToList();

        Assert.Equal(69, strings.Count);
        Assert.All(strings, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
        Assert.Equal("OK", Resources.OptionsOkButton);
        Assert.NotNull(Settings.Default);
    }
}
