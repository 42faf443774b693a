/*
 * Checks that calling Generate before Initialize returns a failed result with one error message
 * instead of throwing.
 */
using Xunit;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Tests
{
    public class KeypadUmsFileManagerTests
    {
        [Fact]
        public void Generate_BeforeInitialize_Fails()
        {
            var result = KeypadUmsFileManager.Instance.CreateFontsUmsFileGenerator().Generate();

            Assert.False(result.IsSucceeded);
            Assert.Equal(new[] { "Ums File Generator is not initialized !" }, result.Errors);
        }
    }
}
