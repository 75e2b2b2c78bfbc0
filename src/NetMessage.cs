/*
 * Builds and parses a binary packet: an 8-byte header followed by the body. The header holds a
 * 4-byte identifier, a 2-byte command and a 2-byte body size. The AddToBuffer overloads append
 * values to buffer in BitConverter's machine byte order, and SendBuffer frames the result and
 * sends it. ReceiveHeader checks a header against the received bytes, copies the body into buffer
 * and rewinds it. The Get methods must then read fields in the order they were written. Each Get
 * returns 0, or an empty string, when too few bytes remain.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;

public class NetMessage  
{
	/// <summary>
	/// 4-byte identifier + 2-byte command + 2-byte size = 8.
	/// </summary>
	public const short headerSize = 8;

	public NetMessage() {
		command = 0;
		size = 0;
	}
	
	public NetMessage Clone()
	{
		NetMessage cloneMsg = new NetMessage();
		cloneMsg.command = command;
		cloneMsg.size = size;
		
		cloneMsg.buffer = new MemoryStream();
		// Copies the whole contents and rewinds the copy, so the clone reads from the start
		// whatever the original's position.
		cloneMsg.buffer.Write(buffer.ToArray(), 0, (int)buffer.Length);
		cloneMsg.buffer.Seek(0, SeekOrigin.Begin);
		
		return cloneMsg;
	}
	
	// NetMessage에 패킷 데이터를 추가합니다.
	public void AddToBuffer(byte data)
	{
		byte[] arr = new byte[1];
		arr[0] = data;
		
		buffer.Write(arr, 0, arr.Length);
	}
	
	// NetMessage에 패킷 데이터를 추가합니다.
	public void AddToBuffer(byte[] arr)
	{
		buffer.Write(arr, 0, arr.Length);
	}
	
	// NetMessage에 패킷 데이터를 추가합니다.
	public void AddToBuffer(short data)
	{
		byte[] arr = BitConverter.GetBytes(data);
		buffer.Write(arr, 0, arr.Length);
	}
	
	// NetMessage에 패킷 데이터를 추가합니다.
	public void AddToBuffer(int data)
	{
		byte[] arr = BitConverter.GetBytes(data);
		buffer.Write(arr, 0, arr.Length);
	}
	
	// NetMessage에 패킷 데이터를 추가합니다.
	public void AddToBuffer(uint data)
	{
		byte[] arr = BitConverter.GetBytes(data);
		buffer.Write(arr, 0, arr.Length);
	}
	
	// NetMessage에 패킷 데이터를 추가합니다.
	public void AddToBuffer(float data)
	{
		byte[] arr = BitConverter.GetBytes(data);
		buffer.Write(arr, 0, arr.Length);
	}
	
	// NetMessage에 패킷 데이터를 추가합니다.
	public void AddToBuffer(string data, int length)
	{		
		byte[] srcarr = UTF8Encoding.UTF8.GetBytes(data);
		byte[] dstarr = new byte[length];
		
		// The field is always exactly length bytes: up to length-1 source bytes, then zeros.
		// Example: "abc" with length 21 gives 3 bytes followed by 18 zeros.
		for (int i = 0; i < (length - 1); i++)
		{
			if (i < srcarr.Length)
				dstarr[i] = srcarr[i];
			else
				dstarr[i] = 0;
		}
		dstarr[length - 1] = 0;
		
		buffer.Write(dstarr, 0, dstarr.Length);
	}
	
	
	// Write NetMessage by Sock
	public bool SendBuffer(Socket sock, short cmd)
	{
		command = cmd;
		// The size field is the body length at send time, so a message with nothing added goes out
		// as a bare 8-byte header.
		size = (short)buffer.Length;
		
		MemoryStream tempstream = new MemoryStream();
		
		// Header
		byte[] arr = BitConverter.GetBytes(headerIdentify);
		tempstream.Write(arr, 0, arr.Length);
		
		arr = BitConverter.GetBytes(command);
		tempstream.Write(arr, 0, arr.Length);
		
		arr = BitConverter.GetBytes(size);
		tempstream.Write(arr, 0, arr.Length);
		
		// Body
		if (size > 0)
			tempstream.Write (buffer.ToArray(), 0, size);
		
		// Packet data
		arr = tempstream.ToArray ();
		
		// Send packet
		try
		{
			sock.Send(arr);
		}
		catch(SocketException)
		{
			return false;
		}
		
		return true;
	}
	
	// string 데이터의 길이를 계산해서 리턴합니다.	
	public int GetStringSize(string data)
	{
		byte[] arr = UTF8Encoding.UTF8.GetBytes(data);
		return arr.Length;
	}
	
	// Receive NetMessage by Sock
	public int ReceiveHeader(byte[] data)
	{
		// if data length is less then 8 bytes (header size) , return 0.
		if (data.Length < headerSize)
			return 0;
		
		// Header
		int id = BitConverter.ToInt32(data, 0);
		
		// check for the identify
		if (id != headerIdentify)
		{
			return 0;
		}
		
		command = BitConverter.ToInt16(data, 4);
		size = BitConverter.ToInt16(data, 6);
		
		// 패킷 데이터가 설정된 길이보다 모자른 상태.
		// A negative size is no packet either.
		if (size < 0 || size > data.Length - headerSize)
			return 0;
		
		buffer = new MemoryStream();
		buffer.Write(data, headerSize, size);
		buffer.Seek(0, SeekOrigin.Begin);
		
		// The count of bytes used, so the caller can drop exactly this packet from its stream.
		return size + headerSize;
	}
	
	
	public byte GetByte()
	{
		int readLen = sizeof(byte);
		byte[] bytes = new byte[readLen];
		// Read advances the stream position, so successive Get calls consume consecutive fields.
		int len = buffer.Read(bytes, 0, readLen);
		if (len != readLen)
			return 0;
		return bytes[0];
	}
	
	public short GetShort()
	{
		int readLen = sizeof(short);
		byte[] bytes = new byte[readLen];
		int len = buffer.Read(bytes, 0, readLen);
		if (len != readLen)
			return 0;
		return BitConverter.ToInt16(bytes, 0);
	}
	
	public int GetInt()
	{
		int readLen = sizeof(int);
		byte[] bytes = new byte[readLen];
		int len = buffer.Read(bytes, 0, readLen);
		if (len != readLen)
			return 0;
		return BitConverter.ToInt32(bytes, 0);
	}
	
	public float GetFloat()
	{
		int readLen = sizeof(float);
		byte[] bytes = new byte[readLen];
		int len = buffer.Read(bytes, 0, readLen);
		if (len != readLen)
			return 0;
		return BitConverter.ToSingle(bytes, 0);
	}
	
	public string GetString(int length)
	{
		int readLen = length;
		byte[] bytes = new byte[readLen];
		int len = buffer.Read(bytes, 0, readLen);
		if (len != readLen)
			return String.Empty;
		
		char[] srcarr = new char[readLen];
		Decoder dec = System.Text.UTF8Encoding.UTF8.GetDecoder ();
		// Decodes only the first length-1 bytes, leaving room for the terminator, then cuts at the
		// first zero char. Example: a 21-byte field holding "user1" and zeros yields "user1".
		dec.GetChars(bytes, 0, readLen-1, srcarr, 0);
		
		String str = new String(srcarr);
		// With no zero found, the cut falls at the last index, so the final char is dropped.
		int nullPos = srcarr.Length-1;
		for (int i = 0; i < srcarr.Length; i++)
		{
			if (srcarr[i] == 0)
			{
				nullPos = i;
				break;
			}
		}
		str = str.Substring(0, nullPos);
		return str;
	}
	
	/// <summary>
	/// Written as the first header field and compared in ReceiveHeader.
	/// </summary>
	public int headerIdentify = cn.GAMEMSG_IDENTIFY_DATA;
	public short command;
	public short size;
	public MemoryStream buffer = new MemoryStream();
}
