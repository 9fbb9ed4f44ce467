using System.Linq;
using ProtoBuf;

namespace ManagedLayer
{
    /// <summary>
    /// 图像像素格式
    /// </summary>
    [ProtoContract(Name = "Layer_SAV_PixelFormat")]
    public enum Layer_SAV_PixelFormat
    {
        /// <summary>
        /// The ProtoEnum names and values are the wire contract, so renaming or renumbering a
        /// member breaks messages exchanged with peers that use the old numbering.
        /// </summary>
        [ProtoEnum(Name = "SAV_PIX_FMT_NONE", Value = -1)]
        /// <summary>
        /// 无
        /// </summary>
        SAV_PIX_FMT_NONE = -1,
        /// <summary>
        /// At 12bpp a 4x4 YUV420P frame is 16 Y bytes plus 4 Cb bytes and 4 Cr bytes, 24 bytes in
        /// total.
        /// </summary>
        [ProtoEnum(Name = "SAV_PIX_FMT_YUV420P", Value = 0)]
        /// <summary>
        /// planar YUV 4:2:0, 12bpp, (1 Cr & Cb sample per 2x2 Y samples)
        /// </summary>
        SAV_PIX_FMT_YUV420P = 0,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUYV422", Value = 1)]
        /// <summary>
        /// packed YUV 4:2:2, 16bpp, Y0 Cb Y1 Cr
        /// </summary>
        SAV_PIX_FMT_YUYV422 = 1,
        [ProtoEnum(Name = "SAV_PIX_FMT_RGB24", Value = 2)]
        /// <summary>
        /// packed RGB 8:8:8, 24bpp, RGBRGB...
        /// </summary>
        SAV_PIX_FMT_RGB24 = 2,
        [ProtoEnum(Name = "SAV_PIX_FMT_BGR24", Value = 3)]
        /// <summary>
        /// packed RGB 8:8:8, 24bpp, BGRBGR...
        /// </summary>
        SAV_PIX_FMT_BGR24 = 3,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUV422P", Value = 4)]
        /// <summary>
        /// planar YUV 4:2:2, 16bpp, (1 Cr & Cb sample per 2x1 Y samples)
        /// </summary>
        SAV_PIX_FMT_YUV422P = 4,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUV444P", Value = 5)]
        /// <summary>
        /// planar YUV 4:4:4, 24bpp, (1 Cr & Cb sample per 1x1 Y samples)
        /// </summary>
        SAV_PIX_FMT_YUV444P = 5,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUV410P", Value = 6)]
        /// <summary>
        /// planar YUV 4:1:0, 9bpp, (1 Cr & Cb sample per 4x4 Y samples)
        /// </summary>
        SAV_PIX_FMT_YUV410P = 6,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUV411P", Value = 7)]
        /// <summary>
        /// planar YUV 4:1:1, 12bpp, (1 Cr & Cb sample per 4x1 Y samples)
        /// </summary>
        SAV_PIX_FMT_YUV411P = 7,
        [ProtoEnum(Name = "SAV_PIX_FMT_GRAY8", Value = 8)]
        /// <summary>
        /// Y ， 8bpp 
        /// </summary>
        SAV_PIX_FMT_GRAY8 = 8,
        [ProtoEnum(Name = "SAV_PIX_FMT_MONOWHITE", Value = 9)]
        /// <summary>
        /// Y ，  1bpp, 0 is white，1 is black, in each byte pixels are ordered from the msb to the lsb
        /// </summary>
        SAV_PIX_FMT_MONOWHITE = 9,
        [ProtoEnum(Name = "SAV_PIX_FMT_MONOBLACK", Value = 10)]
        /// <summary>
        /// Y ，  1bpp, 0 is black，1 is white, in each byte pixels are ordered from the msb to the lsb
        /// </summary>
        SAV_PIX_FMT_MONOBLACK = 10,
        [ProtoEnum(Name = "SAV_PIX_FMT_PAL8", Value = 11)]
        /// <summary>
        /// 8 
        /// </summary>
        SAV_PIX_FMT_PAL8 = 11,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUVJ420P", Value = 12)]
        /// <summary>
        ///planar YUV 4:2:0, 12bpp,  full scale (JPEG)
        /// </summary>
        SAV_PIX_FMT_YUVJ420P = 12,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUVJ422P", Value = 13)]
        /// <summary>
        /// planar YUV 4:2:2, 16bpp,  full scale (JPEG)
        /// </summary>
        SAV_PIX_FMT_YUVJ422P = 13,
        [ProtoEnum(Name = "SAV_PIX_FMT_YUVJ444P", Value = 14)]
        /// <summary>
        /// planar YUV 4:4:4, 24bpp,  full scale (JPEG)
        /// </summary>
        SAV_PIX_FMT_YUVJ444P = 14,
        /// <summary>
        /// The numbering skips 15 and 16, so the values cannot be treated as a contiguous range or
        /// used as array indexes.
        /// </summary>
        [ProtoEnum(Name = "SAV_PIX_FMT_UYVY422", Value = 17)]
        /// <summary>
        /// packed YUV 4:2:2, 16bpp, Cb Y0 Cr Y1
        /// </summary>
        SAV_PIX_FMT_UYVY422 = 17,
        [ProtoEnum(Name = "SAV_PIX_FMT_UYYVYY411", Value = 18)]
        /// <summary>
        /// packed YUV 4:1:1, 12bpp, Cb Y0 Y1 Cr Y2 Y3
        /// </summary>
        SAV_PIX_FMT_UYYVYY411 = 18,
        /// <summary>
        /// In these 8bpp packed layouts the bit order matters: BGR8 puts blue in the top two bits,
        /// while RGB8 puts red there.
        /// </summary>
        [ProtoEnum(Name = "SAV_PIX_FMT_BGR8", Value = 19)]
        /// <summary>
        /// packed RGB 3:3:2, 8bpp, (msb)2B 3G 3R(lsb)
        /// </summary>
        SAV_PIX_FMT_BGR8 = 19,
        /// <summary>
        /// The 4bpp variants pack two pixels per byte with the first pixel in the high nibble, so a
        /// row of width 5 needs 3 bytes.
        /// </summary>
        [ProtoEnum(Name = "SAV_PIX_FMT_BGR4", Value = 20)]
        /// <summary>
        /// packed RGB 1:2:1 bitstream, 4bpp, (msb)1B 2G 1R(lsb), a byte contains two pixels, the first pixel in the byte is the one composed by the 4 msb bits
        /// </summary>
        SAV_PIX_FMT_BGR4 = 20,
        [ProtoEnum(Name = "SAV_PIX_FMT_BGR4_BYTE", Value = 21)]
        /// <summary>
        /// packed RGB 1:2:1, 8bpp, (msb)1B 2G 1R(lsb)
        /// </summary>
        SAV_PIX_FMT_BGR4_BYTE = 21,
        [ProtoEnum(Name = "SAV_PIX_FMT_RGB8", Value = 22)]
        /// <summary>
        /// packed RGB 3:3:2, 8bpp, (msb)2R 3G 3B(lsb)
        /// </summary>
        SAV_PIX_FMT_RGB8 = 22,
        [ProtoEnum(Name = "SAV_PIX_FMT_RGB4", Value = 23)]
        /// <summary>
        /// packed RGB 1:2:1 bitstream, 4bpp, (msb)1R 2G 1B(lsb), a byte contains two pixels, the first pixel in the byte is the one composed by the 4 msb bits
        /// </summary>
        SAV_PIX_FMT_RGB4 = 23,
        [ProtoEnum(Name = "SAV_PIX_FMT_RGB4_BYTE", Value = 24)]
        /// <summary>
        /// packed RGB 1:2:1, 8bpp, (msb)1R 2G 1B(lsb)
        /// </summary>
        SAV_PIX_FMT_RGB4_BYTE = 24,
        /// <summary>
        /// NV12 stores Y as one plane and then interleaved U and V samples, so a 4x2 frame takes 8
        /// luma bytes plus 4 chroma bytes, which is 12 bits per pixel.
        /// </summary>
        [ProtoEnum(Name = "SAV_PIX_FMT_NV12", Value = 25)]
        /// <summary>
        /// planar YUV 4:2:0,  12bpp,  1 plane for Y and 1 for UV
        /// </summary>
        SAV_PIX_FMT_NV12 = 25,
        [ProtoEnum(Name = "SAV_PIX_FMT_NV21", Value = 26)]
        /// <summary>
        /// as above,  but U and V bytes are swapped
        /// </summary>
        SAV_PIX_FMT_NV21 = 26,
        [ProtoEnum(Name = "SAV_PIX_FMT_ARGB", Value = 27)]
        /// <summary>
        /// packed ARGB 8:8:8:8, 32bpp, ARGBARGB...
        /// </summary>
        SAV_PIX_FMT_ARGB = 27,
        [ProtoEnum(Name = "SAV_PIX_FMT_RGBA", Value = 28)]
        /// <summary>
        /// packed RGBA 8:8:8:8, 32bpp, RGBARGBA...
        /// </summary>
        SAV_PIX_FMT_RGBA = 28,
        [ProtoEnum(Name = "SAV_PIX_FMT_ABGR", Value = 29)]
        /// <summary>
        /// packed ABGR 8:8:8:8, 32bpp, ABGRABGR...
        /// </summary>
        SAV_PIX_FMT_ABGR = 29,
        [ProtoEnum(Name = "SAV_PIX_FMT_BGRA", Value = 30)]
        /// <summary>
        /// packed BGRA 8:8:8:8, 32bpp, BGRABGRA...
        /// </summary>
        SAV_PIX_FMT_BGRA = 30,
    };

    /// <summary>
    /// 图像采样格式
    /// </summary>
    [ProtoContract(Name = "Layer_SAV_SampleFormat")]
    public enum Layer_SAV_SampleFormat
    {
        /// <summary>
        /// Like the pixel format enum, these names and values form the serialized contract, and -1
        /// marks that no format is set.
        /// </summary>
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_NONE", Value = -1)]
        /// <summary>
        /// 无
        /// </summary>
        SAV_SAMPLE_FMT_NONE = -1,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_U8", Value = 0)]
        /// <summary>
        /// 交错的无符号 8bits 
        /// </summary>
        SAV_SAMPLE_FMT_U8 = 0,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_S16", Value = 1)]
        /// <summary>
        /// 交错的有符号 16bits 
        /// </summary>
        SAV_SAMPLE_FMT_S16 = 1,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_S32", Value = 2)]
        /// <summary>
        /// 交错的有符号 32bits 
        /// </summary>
        SAV_SAMPLE_FMT_S32 = 2,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_FLT", Value = 3)]
        /// <summary>
        /// 交错的 float
        /// </summary>
        SAV_SAMPLE_FMT_FLT = 3,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_DBL", Value = 4)]
        /// <summary>
        /// 交错的
        /// </summary>
        SAV_SAMPLE_FMT_DBL = 4,

        /// <summary>
        /// Values from 5 to 9 are the planar counterparts of 0 to 4, in the same order. The 64-bit
        /// formats come after them at 10 and 11.
        /// </summary>
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_U8P", Value = 5)]
        /// <summary>
        /// 无符号 8bits 
        /// </summary>
        SAV_SAMPLE_FMT_U8P = 5,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_S16P", Value = 6)]
        /// <summary>
        /// signed 16 bits, planar 
        /// </summary>
        SAV_SAMPLE_FMT_S16P = 6,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_S32P", Value = 7)]
        /// <summary>
        /// signed 32 bits, planar
        /// </summary>
        SAV_SAMPLE_FMT_S32P = 7,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_FLTP", Value = 8)]
        /// <summary>
        /// float, planar
        /// </summary>
        SAV_SAMPLE_FMT_FLTP = 8,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_DBLP", Value = 9)]
        /// <summary>
        /// double, planar
        /// </summary>
        SAV_SAMPLE_FMT_DBLP = 9,

        [ProtoEnum(Name = "SAV_SAMPLE_FMT_S64", Value = 10)]
        /// <summary>
        /// 交错的有符号 64bits 
        /// </summary>
        SAV_SAMPLE_FMT_S64 = 10,
        [ProtoEnum(Name = "SAV_SAMPLE_FMT_S64P", Value = 11)]
        /// <summary>
        /// 有符号 64 bits, planar 
        /// </summary>
        SAV_SAMPLE_FMT_S64P = 11,
    };
}
