/*
 * Stand-in for libjpeg_xr_x86.dll, the JPEG XR (HD Photo) codec behind HDPhotoAPI / HDPhoto: the
 * entry points jxrEncoderInit, jxrEncoder, jxrEncoderRelease, jxrDecoderInit, jxrDecoder,
 * jxrDecoderRelease, carried out by Debian's jxrlib (libjxr). Pixels are RGB565, 2 bytes a pixel,
 * rows packed (Width * 2 bytes). A code stream is one JPEG XR image in memory.
 * Init keeps the largest size and the quality for the calls that follow: quality level 1 is
 * lossless (quantisation index 1), each further level quantises coarser (index 10 a level).
 * jxrEncoder writes into CodeBuffer (Length bytes there) and sets Length to the bytes written.
 * jxrDecoder decodes a code stream of Width x Height into the buffer given.
 * Returns 0 on success; 1 for a size or quality of 0, or an image larger than Init allowed;
 * jxrlib's own (negative) error code otherwise (e.g. a code buffer too small).
 */
#include <JXRGlue.h>
#include <stdint.h>
#include <string.h>

typedef struct { uint32_t Width, Height, Length; void *CodeBuffer; } CodeStream;
typedef struct { uint32_t Width, Height; void *ImageBuffer; } ImageParam;

static uint32_t enc_width, enc_height, enc_quality, dec_width, dec_height;

static int init(uint32_t *width, uint32_t *height, uint32_t w, uint32_t h, uint32_t quality)
{
    *width = w;
    *height = h;
    return w == 0 || h == 0 || quality == 0;
}

int jxrEncoderInit(uint32_t maxWidth, uint32_t maxHeight, uint32_t quality)
{
    enc_quality = quality;
    return init(&enc_width, &enc_height, maxWidth, maxHeight, quality);
}

int jxrDecoderInit(uint32_t maxWidth, uint32_t maxHeight, uint32_t quality)
{
    return init(&dec_width, &dec_height, maxWidth, maxHeight, quality);
}

int jxrEncoderRelease(void) { enc_width = enc_height = 0; return 0; }
int jxrDecoderRelease(void) { dec_width = dec_height = 0; return 0; }

int jxrEncoder(ImageParam *src, CodeStream *dst)
{
    if (src->Width == 0 || src->Height == 0 || src->Width > enc_width || src->Height > enc_height)
        return 1;
    struct WMPStream *stream = NULL;
    PKImageEncode *encoder = NULL;
    CWMIStrCodecParam param;
    ERR err = CreateWS_Memory(&stream, dst->CodeBuffer, dst->Length);
    if (err >= 0) err = PKImageEncode_Create_WMP(&encoder);
    if (err >= 0)
    {
        memset(&param, 0, sizeof(param));
        param.cfColorFormat = YUV_444;
        param.bdBitDepth = BD_LONG;
        param.bfBitstreamFormat = SPATIAL;
        param.olOverlap = OL_ONE;
        param.sbSubband = SB_ALL;
        param.uiDefaultQPIndex = enc_quality <= 1 ? 1 : (enc_quality - 1) * 10;
        err = encoder->Initialize(encoder, stream, &param, sizeof(param));
    }
    if (err >= 0) err = encoder->SetPixelFormat(encoder, GUID_PKPixelFormat16bppRGB565);
    if (err >= 0) err = encoder->SetSize(encoder, src->Width, src->Height);
    if (err >= 0) err = encoder->SetResolution(encoder, 96, 96);
    if (err >= 0) err = encoder->WritePixels(encoder, src->Height, src->ImageBuffer, src->Width * 2);
    if (err >= 0)
    {
        dst->Width = src->Width;
        dst->Height = src->Height;
        /* the container ends with the image data (no alpha plane in RGB565) */
        dst->Length = (uint32_t)(encoder->WMP.nOffImage + encoder->WMP.nCbImage);
    }
    if (encoder != NULL)
        encoder->Release(&encoder); /* closes the stream too */
    else if (stream != NULL)
        CloseWS_Memory(&stream);
    return err >= 0 ? 0 : err;
}

int jxrDecoder(CodeStream *src, void *imageBuffer)
{
    if (src->Width > dec_width || src->Height > dec_height)
        return 1;
    struct WMPStream *stream = NULL;
    PKImageDecode *decoder = NULL;
    I32 width = 0, height = 0;
    ERR err = CreateWS_Memory(&stream, src->CodeBuffer, src->Length);
    if (err >= 0) err = PKImageDecode_Create_WMP(&decoder);
    if (err >= 0) err = decoder->Initialize(decoder, stream);
    if (err >= 0) err = decoder->GetSize(decoder, &width, &height);
    if (err >= 0 && ((uint32_t)width != src->Width || (uint32_t)height != src->Height))
        err = WMP_errInvalidParameter;
    if (err >= 0)
    {
        PKRect rect = { 0, 0, width, height };
        err = decoder->Copy(decoder, &rect, imageBuffer, width * 2);
    }
    if (decoder != NULL)
        decoder->Release(&decoder);
    if (stream != NULL)
        CloseWS_Memory(&stream);
    return err >= 0 ? 0 : err;
}
