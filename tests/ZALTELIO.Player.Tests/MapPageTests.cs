/*
 * Reads the map page copied next to the test assembly and checks that it declares, as "function
 * name(", each script function MapWindow invokes; a renamed script function fails here.
 */
using System;
using System.IO;
using Xunit;
using ZALTELIO.Utilities;

namespace ZALTELIO.Player.Tests
{
    public class MapPageTests
    {
        [Fact]
        public void MapPageDefinesEachFunctionMapWindowInvokes()
        {
            string page = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, AppConfig.MapHtmlFile));

            foreach (string function in new[] { "newPoly", "addPathData", "setMapCenter", "setMapZoom", "setMarker", "setVisibleById", "setHideById", "setHideAllPath" })
            {
                Assert.Contains("function " + function + "(", page);
            }
        }
    }
}
