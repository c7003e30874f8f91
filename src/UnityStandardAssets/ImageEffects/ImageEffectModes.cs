/*
 * Defines option enums for anti-aliasing, bloom blending, HDR bloom, lens flare style and tweak
 * complexity within the image-effects namespace.
 */
namespace UnityStandardAssets.ImageEffects {
    public enum AAMode
    {
        FXAA2,
        FXAA3Console,
        FXAA1PresetA,
        FXAA1PresetB,
        NFAA,
        SSAA,
        DLAA
    }

    public enum BloomScreenBlendMode
    {
        /// <summary>
        /// Explicit values keep each member's integer fixed even if entries are reordered.
        /// </summary>
        Screen = 0,
        Add = 1
    }

    public enum HDRBloomMode
    {
        Auto = 0,
        On = 1,
        Off = 2
    }


    public enum LensflareStyle34
    {
        Ghosting = 0,
        Anamorphic = 1,
        Combined = 2
    }


    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1
    }
}
