/*
 * Fails if the embedded Logo is not a bitmap or the English text F1_ID1 is missing.
 */
using System.Drawing;
using Xunit;

namespace SoftstarterConfigurationSoftware.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void Embedded_images_and_texts_load()
        {
            Assert.IsType<Bitmap>(Properties.Resources.Logo);
            Assert.NotNull(Language.English.F1_ID1);
        }
    }
}
