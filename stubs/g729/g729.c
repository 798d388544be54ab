/*
 * Stand-in for CodecG729ab.dll: G729Decoder, which VoiceConverter.ConvertG729ToWav calls, carried
 * out by Debian's G.729 decoder (libbcg729). The input is the pager's voice record: G.729 frames of
 * 10 bytes one after another (a short tail is dropped); the output is a WAV file, 8 kHz 16-bit
 * mono. Paths are NUL-terminated byte strings. Returns 0 on success, non-zero on failure.
 * s_useSyncWord (the ITU serial format with sync words) is never set by the callers: not supported.
 */
#include <bcg729/decoder.h>
#include <stdint.h>
#include <stdio.h>

#define FRAME_BYTES 10
#define FRAME_SAMPLES 80

static void put32(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }

static void wav_header(uint8_t h[44], uint32_t data_bytes)
{
    static const uint8_t fixed[44] = { 'R','I','F','F', 0,0,0,0, 'W','A','V','E', 'f','m','t',' ',
        16,0,0,0, 1,0, 1,0, 0x40,0x1f,0,0, 0x80,0x3e,0,0, 2,0, 16,0, 'd','a','t','a', 0,0,0,0 };
    for (int i = 0; i < 44; i++) h[i] = fixed[i];
    put32(h + 4, 36 + data_bytes);
    put32(h + 40, data_bytes);
}

short G729Decoder(const char *src, const char *dst, short s_useSyncWord)
{
    if (s_useSyncWord != 0) return 1;
    FILE *in = fopen(src, "rb");
    if (in == NULL) return 2;
    FILE *out = fopen(dst, "wb");
    if (out == NULL) { fclose(in); return 3; }

    uint8_t header[44], frame[FRAME_BYTES];
    int16_t pcm[FRAME_SAMPLES];
    uint32_t data_bytes = 0;
    int ok = fwrite(header, 1, sizeof(header), out) == sizeof(header);
    bcg729DecoderChannelContextStruct *ctx = initBcg729DecoderChannel();
    while (ok && fread(frame, 1, FRAME_BYTES, in) == FRAME_BYTES) {
        bcg729Decoder(ctx, frame, FRAME_BYTES, 0, 0, 0, pcm);
        for (int i = 0; i < FRAME_SAMPLES; i++) {   /* WAV samples are little-endian */
            uint8_t b[2] = { (uint8_t)pcm[i], (uint8_t)((uint16_t)pcm[i] >> 8) };
            ok = ok && fwrite(b, 1, 2, out) == 2;
        }
        data_bytes += 2 * FRAME_SAMPLES;
    }
    closeBcg729DecoderChannel(ctx);
    wav_header(header, data_bytes);
    ok = ok && fseek(out, 0, SEEK_SET) == 0 && fwrite(header, 1, sizeof(header), out) == sizeof(header);
    fclose(in);
    return (fclose(out) == 0 && ok) ? 0 : 4;
}
