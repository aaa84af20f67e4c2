using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// One compiled MonoGame DesktopGL effect with a single pass that has only a GLSL pixel shader:
/// the pass names no vertex shader, so SpriteBatch keeps its own and the pixel shader reads its
/// varyings vTexCoord0 and vFrontColor. Xnb() gives the .xnb file that Content.Load&lt;Effect&gt;
/// reads: an XNB v5 container (platform 'd', uncompressed) around an MGFX v10 blob, profile OpenGL.
/// </summary>
public sealed class PixelEffect
{
    /// <summary>A float parameter: Columns 1 to 4 (float, Vector2 …), Elements 0 for a single value.</summary>
    public sealed class Uniform
    {
        public string Name;      // effect parameter name
        public string GlslName;  // name the GLSL body uses (a macro over the register array)
        public int Columns;
        public int Elements;
        public int Registers { get { return Math.Max(1, Elements); } }
    }

    public string Technique;
    public readonly List<Uniform> Uniforms = new List<Uniform>();
    // Texture parameter names by sampler slot; the GLSL body reads slot N as ps_sN.
    public readonly List<string> Textures = new List<string>();
    public string Body;

    const string Registers = "ps_uniforms_vec4"; // every float lives in one vec4 register per value

    public PixelEffect Value(string name, string glslName, int columns, int elements = 0)
    {
        Uniforms.Add(new Uniform { Name = name, GlslName = glslName, Columns = columns, Elements = elements });
        return this;
    }

    int RegisterCount()
    {
        int count = 0;
        foreach (Uniform u in Uniforms) count += u.Registers;
        return count;
    }

    public string Glsl()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n");
        if (Uniforms.Count > 0) sb.Append("uniform vec4 " + Registers + "[" + RegisterCount() + "];\n");
        for (int slot = 0; slot < Textures.Count; slot++) sb.Append("uniform sampler2D ps_s" + slot + ";\n");
        sb.Append("varying vec4 vFrontColor;\nvarying vec4 vTexCoord0;\n");
        int register = 0;
        foreach (Uniform u in Uniforms)
        {
            string swizzle = u.Columns == 1 ? ".x" : u.Columns == 2 ? ".xy" : u.Columns == 3 ? ".xyz" : "";
            if (u.Elements > 0) sb.Append("#define " + u.GlslName + "(i) " + Registers + "[" + register + " + (i)]" + swizzle + "\n");
            else sb.Append("#define " + u.GlslName + " " + Registers + "[" + register + "]" + swizzle + "\n");
            register += u.Registers;
        }
        sb.Append(Body.Replace("\r\n", "\n"));
        return sb.ToString();
    }

    byte[] Mgfx()
    {
        MemoryStream body = new MemoryStream();
        BinaryWriter w = new BinaryWriter(body, Encoding.UTF8);
        bool hasRegisters = Uniforms.Count > 0;

        // Constant buffers: one, holding every float parameter.
        w.Write(hasRegisters ? 1 : 0);
        if (hasRegisters)
        {
            w.Write(Registers);
            w.Write((short)(RegisterCount() * 16));
            w.Write(Uniforms.Count);
            int register = 0;
            for (int i = 0; i < Uniforms.Count; i++)
            {
                w.Write(i);                          // parameter index
                w.Write((ushort)(register * 16));    // byte offset
                register += Uniforms[i].Registers;
            }
        }

        // Shaders: the one pixel shader.
        byte[] code = Encoding.ASCII.GetBytes(Glsl());
        w.Write(1);
        w.Write(false);                              // not a vertex shader
        w.Write(code.Length);
        w.Write(code);
        w.Write((byte)Textures.Count);
        for (int slot = 0; slot < Textures.Count; slot++)
        {
            w.Write((byte)0);                        // Sampler2D
            w.Write((byte)slot);                     // texture slot
            w.Write((byte)slot);                     // sampler slot
            w.Write(false);                          // no sampler state of its own
            w.Write("ps_s" + slot);
            w.Write((byte)(Uniforms.Count + slot));  // parameter index of its texture
        }
        w.Write((byte)(hasRegisters ? 1 : 0));
        if (hasRegisters) w.Write((byte)0);          // constant buffer 0
        w.Write((byte)0);                            // no vertex attributes

        // Parameters: the floats, then one Texture2D per sampler slot.
        w.Write(Uniforms.Count + Textures.Count);
        foreach (Uniform u in Uniforms)
        {
            WriteHead(w, u.Name, u.Columns);
            if (u.Elements > 0)
            {
                w.Write(u.Elements);
                for (int e = 0; e < u.Elements; e++)
                {
                    WriteHead(w, "", u.Columns);
                    w.Write(0);                      // elements
                    w.Write(0);                      // struct members
                    for (int c = 0; c < u.Columns; c++) w.Write(0f);
                }
                w.Write(0);                          // struct members
            }
            else
            {
                w.Write(0);
                w.Write(0);
                for (int c = 0; c < u.Columns; c++) w.Write(0f);
            }
        }
        foreach (string texture in Textures)
        {
            w.Write((byte)3);                        // EffectParameterClass.Object
            w.Write((byte)7);                        // EffectParameterType.Texture2D
            w.Write(texture);
            w.Write("");                             // semantic
            w.Write(0);                              // annotations
            w.Write((byte)0);                        // rows
            w.Write((byte)0);                        // columns
            w.Write(0);                              // elements
            w.Write(0);                              // struct members
        }

        // Techniques: one, with one pass.
        w.Write(1);
        w.Write(Technique);
        w.Write(0);                                  // annotations
        w.Write(1);                                  // passes
        w.Write("P0");
        w.Write(0);                                  // annotations
        w.Write(-1);                                 // vertex shader: none, SpriteBatch's stays
        w.Write(0);                                  // pixel shader 0
        w.Write(false);                              // no blend state
        w.Write(false);                              // no depth-stencil state
        w.Write(false);                              // no rasterizer state
        w.Flush();

        byte[] bodyBytes = body.ToArray();
        MemoryStream blob = new MemoryStream();
        BinaryWriter b = new BinaryWriter(blob);
        b.Write(Encoding.ASCII.GetBytes("MGFX"));
        b.Write((byte)10);                           // MGFX version of MonoGame 3.8
        b.Write((byte)0);                            // profile: OpenGL
        b.Write(EffectKey(bodyBytes));               // the device's effect cache key: differs per effect
        b.Write(bodyBytes);
        b.Write(Encoding.ASCII.GetBytes("MGFX"));    // tail: the reader checks it ends where it should
        return blob.ToArray();
    }

    static void WriteHead(BinaryWriter w, string name, int columns)
    {
        w.Write(columns == 1 ? (byte)0 : (byte)1);   // Scalar or Vector
        w.Write((byte)3);                            // Single
        w.Write(name);
        w.Write("");                                 // semantic
        w.Write(0);                                  // annotations
        w.Write((byte)1);                            // rows
        w.Write((byte)columns);
    }

    // FNV-1 with MonoGame's final mixing (the same hash its own effect compiler stores).
    static int EffectKey(byte[] data)
    {
        unchecked
        {
            int hash = (int)2166136261;
            foreach (byte value in data) hash = (hash ^ value) * 16777619;
            hash += hash << 13;
            hash ^= hash >> 7;
            hash += hash << 3;
            hash ^= hash >> 17;
            hash += hash << 5;
            return hash;
        }
    }

    public byte[] Xnb()
    {
        byte[] mgfx = Mgfx();
        MemoryStream file = new MemoryStream();
        BinaryWriter w = new BinaryWriter(file, Encoding.UTF8);
        w.Write(Encoding.ASCII.GetBytes("XNBd"));    // XNB, target platform DesktopGL
        w.Write((byte)5);                            // format version
        w.Write((byte)0);                            // flags: Reach, uncompressed
        w.Write(0);                                  // file size, set below
        w.Write7BitEncodedInt(1);                    // type readers
        w.Write("Microsoft.Xna.Framework.Content.EffectReader, MonoGame.Framework, Version=3.8.3.0, Culture=neutral, PublicKeyToken=null");
        w.Write(0);                                  // reader version
        w.Write7BitEncodedInt(0);                    // shared resources
        w.Write7BitEncodedInt(1);                    // the effect, read by reader 0
        w.Write(mgfx.Length);
        w.Write(mgfx);
        w.Flush();
        byte[] bytes = file.ToArray();
        BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 6);
        return bytes;
    }
}
