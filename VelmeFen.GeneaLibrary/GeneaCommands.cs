/*
 * Holds one-byte command codes, fixed byte counts for command payloads and replies, and three
 * two-byte reply markers, with helpers that sort a received reply by its first two bytes. The
 * markers are built once, when the type is first used, from hex text through the
 * ToByteArrayFromHex extension imported from VelmeFen.DotNetLibrary.
 */
using System;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    static class GeneaCommands
    {
        /// <summary>
        /// The codes from 0x01 to 0x15 run without gaps, so a new code in this group would take
        /// 0x16.
        /// </summary>
        public const Byte GENEACMD_GETSTATUS = 0x01;
        public const Byte GENEACMD_ERASE = 0x02;
        public const Byte GENEACMD_SETTRIALINFO = 0x03;
        public const Byte GENEACMD_GETTRIALINFO = 0x04;
        public const Byte GENEACMD_GETMEMORY = 0x05;
        public const Byte GENEACMD_SETTIME = 0x06;
        public const Byte GENEACMD_GETID = 0x07;
        public const Byte GENEACMD_GETCONFIG = 0x08;
        public const Byte GENEACMD_SETCONFIG = 0x09;
        public const Byte GENEACMD_GETSUBINFO = 0x0A;
        public const Byte GENEACMD_SETSUBINFO = 0x0B;
        public const Byte GENEACMD_GETCALIBINFO = 0x0C;
        public const Byte GENEACMD_SETFIRMWARE = 0x0D;
        public const Byte GENEACMD_SETSERIALNO = 0x0E;
        public const Byte GENEACMD_SETLIGHTCALIB = 0x0F;
        public const Byte GENEACMD_SETACCELCALIB = 0x10;
        public const Byte GENEACMD_SETACCELRANGE = 0x11;
        public const Byte GENEACMD_GETDATA = 0x12;
        public const Byte GENEACMD_MANUFTESTPASS = 0x13;
        public const Byte GENEACMD_RESETLIGHT = 0x14;
        public const Byte GENEACMD_SYNCTIME = 0x15;
        
        /// <summary>
        /// This second group starts at 0x32, apart from the codes above.
        /// </summary>
        public const Byte GENEACMD_BEGINSTREAM = 0x32;
        public const Byte GENEACMD_ENDSTREAM = 0x33;
        public const Byte GENEACMD_HEARTBEAT = 0x34;

        /// <summary>
        /// Each hex string has four characters, so each marker is two bytes long, which is why the
        /// helpers below check only indexes 0 and 1.
        /// </summary>
        public static readonly byte[] GENERESP_ACK = "4f4b".ToByteArrayFromHex();
        public static readonly byte[] GENERESP_NACK = "4552".ToByteArrayFromHex();
        public static readonly byte[] GENERESP_BUSY = "4259".ToByteArrayFromHex();


        public const Int32 GENEADATA_LENGTH_FIXED = 20;
        public const Int32 GENEADATA_LENGTH_SUBJECTNOTES = 100;
        public const Int32 GENEADATA_LENGTH_TRIALNOTES = 100;

        /// <summary>
        /// Several command sizes equal the matching reply sizes below: trial info is 180, config is
        /// 45, subject info is 131 and time is 9, so changing one side of such a pair leaves it out
        /// of step with the other.
        /// </summary>
        public const Int32 GENEACMD_NUMBYTES_SETTRIALINFO = 180;
        public const Int32 GENEACMD_NUMBYTES_SETTIME = 9;
        public const Int32 GENEACMD_NUMBYTES_SETCONFIG = 45;
        public const Int32 GENEACMD_NUMBYTES_SETSUBINFO = 131;
        public const Int32 GENEACMD_NUMBYTES_GETDATA = 6;

        public const Int32 GENEARESP_NUMBYTES_GETSTATUS = 18;
        public const Int32 GENEARESP_NUMBYTES_GETTRIALINFO = 180;
        public const Int32 GENEARESP_NUMBYTES_GETMEMORY = 3;
        public const Int32 GENEARESP_NUMBYTES_GETID = 452;
        public const Int32 GENEARESP_NUMBYTES_GETCONFIG = 45;
        public const Int32 GENEARESP_NUMBYTES_GETSUBINFO = 131;
        public const Int32 GENEARESP_NUMBYTES_GETCALIBINFO = 28;
        /// <summary>
        /// A size of zero means these commands expect no payload bytes after the reply.
        /// </summary>
        public const Int32 GENEARESP_NUMBYTES_BEGINSTREAM = 0;
        public const Int32 GENEARESP_NUMBYTES_ENDSTREAM = 0;
        public const Int32 GENEARESP_NUMBYTES_GETDATA = 1824;
        public const Int32 GENEARESP_NUMBYTES_DATAHEADER = 22; 
        public const Int32 GENEARESP_NUMBYTES_DATAPOINT = 6;
        /// <summary>
        /// 1800 is an exact multiple of the 6-byte point size: 300 of them.
        /// </summary>
        public const Int32 GENEARESP_NUMBYTES_DATAPAGE = 1800;


        public const Int32 GENEARESP_NUMBYTES_SYNCTIME = 9; 

        /// <summary>
        /// Only the first two bytes are compared, so a longer reply that starts with the marker
        /// still counts. An array shorter than two bytes gives false, and a null array throws when
        /// Length is read.
        /// </summary>
        public static bool IsAck(byte[] data)
        {
            return data.Length >= 2 && // should never be less than two
                   data[0] == GENERESP_ACK[0] &&
                   data[1] == GENERESP_ACK[1];
        }

        /// <summary>
        /// Uses the same two-byte prefix test as IsAck, against the NACK marker.
        /// </summary>
        public static bool IsNAck(byte[] data)
        {
            return data.Length >= 2 &&
                   data[0] == GENERESP_NACK[0] &&
                   data[1] == GENERESP_NACK[1];
        }

        /// <summary>
        /// Uses the same two-byte prefix test as IsAck, against the BUSY marker.
        /// </summary>
        public static bool IsBusy(byte[] data)
        {
            return data.Length >= 2 &&
                   data[0] == GENERESP_BUSY[0] &&
                   data[1] == GENERESP_BUSY[1];
        }
    }
}
