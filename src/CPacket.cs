using System;
using System.Buffers.Binary;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

/// <summary>
/// One message to or from the game server: its PacketType, the sequence number that pairs a reply
/// with its request, and a body that is BSON of the packet class's public fields.
/// On the wire a packet is one frame: [int32 body length][int32 PacketType][int32 seq][body], the
/// integers little-endian. A reply carries the seq of its request; a packet the server sends on its
/// own carries 0.
/// </summary>
public class CPacket
{
    const int kHeaderSize = 12;
    const int kMaxBodySize = 16 * 1024 * 1024;

    public PacketType packetType = PacketType.None;
    public int seq;
    public byte[] body = new byte[0];

    public void AddBsonPacket<T>(T data, PacketType type)
    {
        MemoryStream stream = new MemoryStream();
        using (BsonDataWriter writer = new BsonDataWriter(stream))
        {
            new JsonSerializer().Serialize(writer, data);
        }
        packetType = type;
        body = stream.ToArray();
    }

    /// <summary>
    /// The body read back into T's public fields; default(T) for an empty body.
    /// </summary>
    public T GetBsonPacket<T>()
    {
        using (BsonDataReader reader = new BsonDataReader(new MemoryStream(body)))
        {
            return new JsonSerializer().Deserialize<T>(reader);
        }
    }

    public void Write(Stream stream)
    {
        byte[] frame = new byte[kHeaderSize + body.Length];
        BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(0), body.Length);
        BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(4), (int)packetType);
        BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(8), seq);
        body.CopyTo(frame, kHeaderSize);
        stream.Write(frame, 0, frame.Length);
    }

    /// <summary>
    /// Reads one frame, over as many reads as its bytes take to arrive. Null when the stream ends
    /// between frames; an exception when it ends inside one or the header is not a frame's.
    /// </summary>
    public static CPacket Read(Stream stream)
    {
        byte[] header = new byte[kHeaderSize];
        int got = stream.ReadAtLeast(header, kHeaderSize, false);
        if (got == 0)
            return null;
        if (got < kHeaderSize)
            throw new EndOfStreamException("The connection closed inside a packet header.");

        int length = BinaryPrimitives.ReadInt32LittleEndian(header.AsSpan(0));
        if (length < 0 || length > kMaxBodySize)
            throw new InvalidDataException("Bad packet body length " + length + ".");

        CPacket packet = new CPacket();
        packet.packetType = (PacketType)BinaryPrimitives.ReadInt32LittleEndian(header.AsSpan(4));
        packet.seq = BinaryPrimitives.ReadInt32LittleEndian(header.AsSpan(8));
        packet.body = new byte[length];
        stream.ReadExactly(packet.body);
        return packet;
    }
}
