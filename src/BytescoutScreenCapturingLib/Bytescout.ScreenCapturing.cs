/*
 * Declares two COM interop enumerations, one for capture-area border styles and one for
 * capture-area kinds. Their Guid and TypeIdentifier attributes make them type-equivalent to the
 * screen-capturing library's own definitions.
 */
namespace BytescoutScreenCapturingLib
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The explicit numbers are what cross the COM boundary, so each one must keep matching the
    /// library's value.
    /// </summary>
    [Guid("E3112F68-67B9-4752-B6C4-41948DE34882")]
    [TypeIdentifier("8edad3bb-ae5f-43b4-a2f1-b04f4130f2e0", "BytescoutScreenCapturingLib.CaptureAreaBorderType")]
    public enum CaptureAreaBorderType
    {
        
        cabtNone = 0,
        
        cabtSolid = 1,
        
        cabtDashed = 2,
        
        cabtDotted = 3,
    }
    
    [Guid("2C223EDD-74A7-46BF-88EA-DE35FFE0F891")]
    [TypeIdentifier("8edad3bb-ae5f-43b4-a2f1-b04f4130f2e0", "BytescoutScreenCapturingLib.CaptureAreaType")]
    public enum CaptureAreaType
    {
        
        catRegion = 0,
        
        catWindow = 1,
        
        catMouse = 2,
        
        catScreen = 3,
        
        catVisibleWindow = 4,
        
        catWebcamFullScreen = 5,
    }
}
