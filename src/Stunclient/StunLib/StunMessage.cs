using System;
using System.Net;
using System.Text;

namespace ObroNo.Stunclient.StunLib
{
    /// <summary>
    /// A STUN message as RFC 3489 puts it on the wire: a 20-byte header (type, length of the
    /// attributes, 128-bit transaction id), then the attributes, all in network byte order.
    /// </summary>
    public class StunMessage
    {
        private const int MappedAddressAttribute = 0x0001;
        private const int ChangeRequestAttribute = 0x0003;
        private const int ChangedAddressAttribute = 0x0005;
        private const int ErrorCodeAttribute = 0x0009;

        public StunMessageType Type { get; set; } = StunMessageType.BindingRequest;

        /// <summary>
        /// A new message gets a random id; Parse reads the id of the reply.
        /// </summary>
        public Guid TransactionID { get; private set; } = Guid.NewGuid();

        /// <summary>
        /// Null sends no CHANGE-REQUEST attribute.
        /// </summary>
        public StunChangeRequest ChangeRequest { get; set; }

        public IPEndPoint MappedAddress { get; set; }

        public IPEndPoint ChangedAddress { get; set; }

        public StunErrorCode ErrorCode { get; set; }

        /// <summary>
        /// The request as a client sends it: the header and, when set, CHANGE-REQUEST (flag 4
        /// changes the IP, 2 the port).
        /// </summary>
        public byte[] ToByteData()
        {
            int length = ChangeRequest == null ? 0 : 8;
            var message = new byte[20 + length];
            WriteUInt16(message, 0, (int)Type);
            WriteUInt16(message, 2, length);
            Array.Copy(TransactionID.ToByteArray(), 0, message, 4, 16);
            if (ChangeRequest != null)
            {
                WriteUInt16(message, 20, ChangeRequestAttribute);
                WriteUInt16(message, 22, 4);
                message[27] = (byte)((ChangeRequest.ChangeIP ? 4 : 0) | (ChangeRequest.ChangePort ? 2 : 0));
            }
            return message;
        }

        /// <summary>
        /// Reads a message from the first length bytes of data. Unknown attributes are skipped;
        /// a message shorter than its header or its attributes throws.
        /// </summary>
        public void Parse(byte[] data, int length)
        {
            if (length < 20)
            {
                throw new ArgumentException("STUN message is shorter than its 20-byte header");
            }
            Type = (StunMessageType)ReadUInt16(data, 0);
            int end = 20 + ReadUInt16(data, 2);
            if (end > length)
            {
                throw new ArgumentException("STUN message is shorter than its attributes");
            }
            var id = new byte[16];
            Array.Copy(data, 4, id, 0, 16);
            TransactionID = new Guid(id);

            int offset = 20;
            while (offset + 4 <= end)
            {
                int type = ReadUInt16(data, offset);
                int attributeLength = ReadUInt16(data, offset + 2);
                offset += 4;
                if (offset + attributeLength > end)
                {
                    throw new ArgumentException("STUN attribute is longer than its message");
                }
                switch (type)
                {
                    case MappedAddressAttribute:
                        MappedAddress = ReadAddress(data, offset);
                        break;
                    case ChangedAddressAttribute:
                        ChangedAddress = ReadAddress(data, offset);
                        break;
                    case ErrorCodeAttribute:
                        ErrorCode = new StunErrorCode((data[offset + 2] & 0x07) * 100 + data[offset + 3],
                            Encoding.UTF8.GetString(data, offset + 4, attributeLength - 4).TrimEnd('\0'));
                        break;
                }
                offset += attributeLength;
            }
        }

        /// <summary>
        /// An address value: a zero byte, family 1 (IPv4), the port and the four address bytes.
        /// </summary>
        private static IPEndPoint ReadAddress(byte[] data, int offset)
        {
            var address = new byte[4];
            Array.Copy(data, offset + 4, address, 0, 4);
            return new IPEndPoint(new IPAddress(address), ReadUInt16(data, offset + 2));
        }

        private static void WriteUInt16(byte[] message, int offset, int value)
        {
            message[offset] = (byte)(value >> 8);
            message[offset + 1] = (byte)value;
        }

        private static int ReadUInt16(byte[] data, int offset)
        {
            return data[offset] << 8 | data[offset + 1];
        }
    }
}
