using System;
using System.IO;

/// <summary>
/// Writes the bloom effects PostProcessor loads (the XNA Bloom sample's three passes) into the
/// folder given as the first argument (the repository's Content folder). Files and effect
/// parameters are named by the text StringTable gives for their ids, the id's own digits (see
/// shared/notes/strings-roles.md). From the repository root:
///     dotnet run --project tools/bloom -- Content
/// </summary>
public static class Program
{
    // Blur taps: PostProcessor writes the centre tap and count / 2 mirrored pairs, so it is odd.
    const int BlurTaps = 15;

    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: BloomContent OUTPUT_FOLDER");
            return 2;
        }
        Directory.CreateDirectory(args[0]);
        Write(args, "1422432269", Extract());
        Write(args, "1422432288", Combine());
        Write(args, "1422432311", Blur());
        return 0;
    }

    static void Write(string[] args, string name, PixelEffect effect)
    {
        byte[] bytes = effect.Xnb();
        File.WriteAllBytes(Path.Combine(args[0], name + ".xnb"), bytes);
        Console.WriteLine(name + ".xnb " + effect.Technique + " " + bytes.Length + " bytes");
    }

    /// <summary>Keeps what is brighter than the threshold: saturate((c - t) / (1 - t)).</summary>
    static PixelEffect Extract()
    {
        PixelEffect effect = new PixelEffect { Technique = "BloomExtract" };
        effect.Value("1422432330", "threshold", 1); // Preset.Weight
        effect.Textures.Add("Texture");
        effect.Body = @"
void main()
{
    vec4 c = texture2D(ps_s0, vTexCoord0.xy);
    gl_FragColor = clamp((c - threshold) / (1.0 - threshold), 0.0, 1.0);
}
";
        return effect;
    }

    /// <summary>One direction of the separable Gaussian blur: weighted taps at the given offsets.</summary>
    static PixelEffect Blur()
    {
        PixelEffect effect = new PixelEffect { Technique = "GaussianBlur" };
        effect.Value("1422432691", "weights", 1, BlurTaps);
        effect.Value("1422432711", "offsets", 2, BlurTaps);
        effect.Textures.Add("Texture");
        effect.Body = @"
void main()
{
    vec4 c = vec4(0.0);
    for (int i = 0; i < " + BlurTaps + @"; i++)
    {
        c += texture2D(ps_s0, vTexCoord0.xy + offsets(i)) * weights(i);
    }
    gl_FragColor = c;
}
";
        return effect;
    }

    /// <summary>
    /// Bloom (slot 0, the SpriteBatch texture) over the scene (slot 1, the BaseTexture parameter),
    /// each with its own intensity and saturation; the base is darkened where the bloom is bright.
    /// </summary>
    static PixelEffect Combine()
    {
        PixelEffect effect = new PixelEffect { Technique = "BloomCombine" };
        effect.Value("1422432351", "bloomIntensity", 1);  // Preset.Rate
        effect.Value("1422432368", "baseIntensity", 1);   // Preset.Factor
        effect.Value("1422432644", "bloomSaturation", 1); // Preset.Bias
        effect.Value("1422432670", "baseSaturation", 1);  // Preset.Limit
        effect.Textures.Add("BloomTexture");
        effect.Textures.Add("BaseTexture");
        effect.Body = @"
vec4 adjustSaturation(vec4 color, float saturation)
{
    float grey = dot(color.rgb, vec3(0.3, 0.59, 0.11));
    return mix(vec4(grey), color, saturation);
}

void main()
{
    vec4 bloom = adjustSaturation(texture2D(ps_s0, vTexCoord0.xy), bloomSaturation) * bloomIntensity;
    vec4 base = adjustSaturation(texture2D(ps_s1, vTexCoord0.xy), baseSaturation) * baseIntensity;
    base *= 1.0 - clamp(bloom, 0.0, 1.0);
    gl_FragColor = base + bloom;
}
";
        return effect;
    }
}
