/*
 * Carries framed binary messages over an already created TCP socket: send writes a whole byte
 * array asynchronously, and a receive loop feeds each chunk to processBytes. processBytes joins
 * the chunk with bytes cached from an incomplete frame, decodes one frame into a Response for the
 * processor callback, and recurses on whatever follows. cacheBuffer is the only state kept between
 * chunks. Receive callbacks come from the socket's asynchronous machinery, so the processor may
 * run off Unity's main thread.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.IO;

public class ByteArrayHandler {
	private Socket ssocket;
	private Action<Response> messageProcesser;
	private byte[] cacheBuffer;
	internal Action onDisconnect;
	private StateObject stateObject = new StateObject();

	public ByteArrayHandler(Socket _socket, Action<Response> processer) {
		this.ssocket = _socket;
		this.messageProcesser = processer;
	}

	/**
	 * 发送请求
	 * 
	 * @param buffer
	 */
	public void send(byte[] buffer) {
		GLogger.Log("************************************发送服务器请求************************************："+ssocket.Connected);
		// When the socket is not connected, the buffer is dropped without any error.
		if (ssocket.Connected)
		{
			ssocket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, sendCallback, ssocket);
		}
	}

	/**
	 * 发送回调
	 * 
	 * @param asyncSend
	 */
	private void sendCallback(IAsyncResult asyncSend) {
		if (!ssocket.Connected) {
			return;
		}
		ssocket.EndSend(asyncSend);
	}

	/**
	 * 开始接收请求
	 */
	public void startReceiveMsg() {
		GLogger.Log(ssocket.Connected+ "  startReceiveMsg****************startReceiveMsg");
		if (!ssocket.Connected) {
			return;
		}
		ssocket.BeginReceive(stateObject.buffer, 0, stateObject.buffer.Length,SocketFlags.None, endReceive, stateObject);
	}

	public bool IsConnected(){
		return ssocket.Connected;
	}

	/**
	 * 响应回调
	 * 
	 * @param asyncReceive
	 */
	private void endReceive(IAsyncResult asyncReceive) {
		if (!ssocket.Connected) {
			return;
		}
		StateObject obj = asyncReceive.AsyncState as StateObject;
		Socket socket = ssocket;
		int bytesRead = socket.EndReceive(asyncReceive);
		GLogger.Log(bytesRead+" * * * *** * * *** * * ** 接受服务器消息f dsafdsa5f4d54sa54fdsa"+obj.buffer.Length);
		// A zero-byte read issues no new BeginReceive, so the loop stops there.
		if (bytesRead > 0) {
			try {
				// Only the bytesRead bytes are copied out, because the shared receive buffer is
				// refilled by the next BeginReceive.
				byte[] receiveBuffer = new byte[bytesRead];
				writeBytes(obj.buffer, 0, bytesRead, receiveBuffer);
				processBytes(receiveBuffer);
			} catch (Exception e) {
				GLogger.LogError(e);
			}
			// Receiving restarts only after processing, so chunks are handled one at a time and in
			// order.
			startReceiveMsg();
		}
	}

	internal void processBytes(byte[] bytes) {
		MemoryStream mStream = new MemoryStream(bytes);
		BinaryReader reader = new BinaryReader(mStream);
		int cacheLen = GetCacheByteLen();
		
		byte[] newBytes = new byte[cacheLen + bytes.Length];

		if (cacheLen > 0) {
			GLogger.LogError("=======================================================cacheLen "+cacheLen);
			writeBytes(cacheBuffer, 0, cacheLen, 0, newBytes);
			cacheBuffer = null;
		}
		writeBytes(bytes, 0, bytes.Length, cacheLen, newBytes);

		MemoryStream newStream = new MemoryStream(newBytes);
		BinaryReader newReader = new BinaryReader(newStream);
		int packageLen = newBytes.Length;
		// If there are too few bytes to hold the flag and the length, everything is kept and parsing waits for
		// more data.
		if (packageLen < SocketConstant.HEADER_LENGTH + SocketConstant.HEADER_FLAG_LENGTH) {
			writeByteToCache(newBytes);
			return;
		}
		
		int headFlag = newReader.ReadInt32();
		GLogger.Log(headFlag+" is  headFlag");
		// On a flag mismatch the bytes are dropped, since they would come first again with every
		// later chunk; parsing starts afresh with the next chunk.
		if (headFlag != SocketConstant.HEADER_FLAG) {
			GLogger.Log("===============>>>>>>>>>>>>>>>>>>>>>>>>>>");
			return;
		}
		// The length field counts module, cmd, statusCode and body. Example: a field of 10 gives
		// packageValueLen 6, so the frame needs 10 bytes after the 8-byte header, 4 of them header
		// fields and 6 of them body.
		int packageValueLen = newReader.ReadInt32()-4;
		int readableLen = Convert.ToInt32(newReader.BaseStream.Length - newReader.BaseStream.Position);
		GLogger.Log(packageValueLen+ "  /*************"+readableLen);
		if (packageValueLen + 4 > readableLen) {
			writeByteToCache(newBytes);
			return;
		}
		int module = newReader.ReadByte();
		int cmd = newReader.ReadByte();
		short statusCode = newReader.ReadInt16();
		Response response;
		// When the frame ends exactly after statusCode, the Response carries no body.
		if(newReader.BaseStream.Length == newReader.BaseStream.Position){
			response = new Response(module, cmd, statusCode);
		}else{
			byte[] body = newReader.ReadBytes(packageValueLen);
			response = new Response(module, cmd, statusCode, body);
		}
		GLogger.Log("module + cmd + statuscode is :"+module+"   "+cmd+"  "+statusCode+"   ");
		messageProcesser(response);
		GLogger.Log("module + cmd + statuscode is-- :"+newReader.BaseStream.Position+"   "+newReader.BaseStream.Length);

		// Bytes left after this frame start a new parse, so several frames arriving in one chunk
		// are each delivered.
		if(newReader.BaseStream.Position < newReader.BaseStream.Length)
		{
			readableLen = Convert.ToInt32(newReader.BaseStream.Length - newReader.BaseStream.Position);
			processBytes(newReader.ReadBytes(readableLen));
		}
	}

	private int GetCacheByteLen() {
		if (cacheBuffer == null) {
			return 0;
		}
		return cacheBuffer.Length;
	}

	/// <summary>
	/// Appends source after any existing cache; processBytes nulls the cache before re-caching, so
	/// the cache holds exactly the bytes not yet decoded.
	/// </summary>
	private void writeByteToCache(byte[] source) {
		if (cacheBuffer == null) {
			cacheBuffer = new byte[source.Length];
			writeBytes(source, 0, source.Length, cacheBuffer);
			return;
		}
		byte[] newCache = new byte[source.Length + cacheBuffer.Length];
		writeBytes(cacheBuffer, 0, cacheBuffer.Length, 0, newCache);
		writeBytes(source, 0, source.Length, cacheBuffer.Length, newCache);
		cacheBuffer = newCache;
	}

	private void writeBytes(byte[] source, int start, int length, byte[] target) {
		writeBytes(source, start, length, 0, target);
	}

	/// <summary>
	/// No bounds are checked beyond array indexing: the caller must size target so that offset +
	/// length fits.
	/// </summary>
	private void writeBytes(byte[] source, int start, int length, int offset, byte[] target) {
		for (int i = 0; i < length; i++) {
			target[offset + i] = source[start + i];
		}
	}


}
