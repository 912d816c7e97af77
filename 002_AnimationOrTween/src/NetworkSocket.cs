///<summary>
//网络连接控制类
//</summary>
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
public class NetworkSocket
{

    public delegate void DisConnectCallback();

    public delegate void ReConnectCallbackPlayerIsNotLogin();

    public delegate void ReConnectCallback();

    /// <summary>
    //// 其他异常断网
    /// </summary>
    public delegate void LocalNetworkDisConnectCallBack();

    /// <summary>
    /// Created on the first GetInstance call and shared by every caller afterwards.
    /// </summary>
    private static NetworkSocket netSocket;

    /**
     * Socket
     */
    private Socket socket;

    /**
     * Socket的请求
     */
    private ByteArrayHandler byteHandler;

    public Action<ResponseVo> HandlerVo;

    public DisConnectCallback disConnectCallBack;

    public ReConnectCallback reConnectCallBack;

    public LocalNetworkDisConnectCallBack localNetworkConnectCallBack;

    public ReConnectCallbackPlayerIsNotLogin reConnectCallBackPlayerIsNotLogin;

    private string host;

    private int port;

    /// <summary>
    /// 每个请求对应的回掉方法集合
    /// </summary>
    public Dictionary<string, Action<ResponseVo>> FunctionDic = new Dictionary<string, System.Action<ResponseVo>>();

    /// <summary>
    /// 每个请求对应的回掉方法的Type集合
    /// </summary>
    public Dictionary<string, Type> TypeDic = new Dictionary<string, System.Type>();

    /// <summary>
    /// Decoded responses waiting for the main thread, written by processMessage on the receive
    /// thread and drained by trggleResponseMsg; every access locks this dictionary.
    /// </summary>
    public Dictionary<string, ResponseVo> ResponseDic = new Dictionary<string, ResponseVo>();

    /// <summary>
    /// The request that triggered a reconnect, kept so ReConnect can send it again once connected.
    /// </summary>
    private RequestVO lastRequest;

    private static int seed = 16777619;

    public NetworkSocket()
    {

    }

    public static NetworkSocket GetInstance()
    {
        if (netSocket == null)
        {
            netSocket = new NetworkSocket();
        }
        return netSocket;
    }

    /// <summary>
    /// Connects at once; host and port are kept for ReConnect.
    /// </summary>
    public void SetHostAndPort(string _host, int _port)
    {
        host = _host;
        port = _port;

        initClient(host, port);
    }

    /// <summary>
    /// typeVo must be a ResponseVo with a public parameterless constructor, since a throwaway
    /// instance supplies the key under which both the callback and the type are stored.
    /// </summary>
    public void RegisterCallBack(Action<ResponseVo> callback, Type typeVo)
    {
        //Activator.CreateInstance()创建类的实例
        ResponseVo vo = Activator.CreateInstance(typeVo) as ResponseVo;
        string key = vo.GetKey();
        // A second registration for the same key logs an error and keeps the first.
        if (FunctionDic.ContainsKey(key))
        {
            Debug.LogError("the response key is exist: " + key);
            return;
        }

        FunctionDic.Add(vo.GetKey(), callback);//将key 和 callback
        TypeDic.Add(vo.GetKey(), typeVo);//将key 和 Type


    }

    /**
     * 创建连接Socket
     */
    private void initClient(String host, int port)
    {
        // IPv4 TCP only; host must be a literal address, because IPAddress.Parse does not resolve
        // names and its FormatException is thrown outside this try.
        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        //用指定的 IP 地址和端口号，对 Socket 进行了初始化
        IPEndPoint iep = new IPEndPoint(IPAddress.Parse(host), port);//new IPEndPoint(ip,prot):作用对Scoket进行初始化
        // byteHandler exists before Connect so the catch below can ask it whether the socket
        // connected.
        try
        {
            //创建对状态的操作
            byteHandler = new ByteArrayHandler(socket, processMessage);
            // Connect blocks the calling thread until the connection succeeds or fails; the
            // receive loop starts only after success.
            socket.Connect(iep);
            byteHandler.startReceiveMsg();
            GLogger.LogError("222222222222222========================>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> 开始socket连接服务器！");
        }
        catch (SocketException e)
        {
            //服务器断开回调
            if (disConnectCallBack != null && !byteHandler.IsConnected())
            {
                // Only a failed connect with a registered callback notifies listeners; the error
                // is logged in every case.
                disConnectCallBack();
                GLogger.LogError("服务器断开。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。" + CheckNetWork());//检查网络是否正常
            }
            GLogger.LogError(string.Format("unable to connect to server: {0}", e.ToString()));
        }
    }

    //检查网络

    public int CheckNetWork()
    {
        // Returns 0 when unreachable, 1 on carrier data, 2 on a local network, and -1 otherwise.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return 0;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return 1;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return 2;
        }
        return -1;
    }

    private void processMessage(Response response)
    {
        // Status 5 fires the not-logged-in callback, and the response is dropped before any
        // decoding.
        if (response.statuseCode == 5)
        {
            if (reConnectCallBackPlayerIsNotLogin != null)
            {
                reConnectCallBackPlayerIsNotLogin();
            }
            GLogger.LogError("===========================================555555555555555555555555555555555555555555555555555555555555555555555555555555555555555555555555555");
            return;
        }
        // Responses are routed by the module_cmd string, which must match the key registered for
        // the type.
        string key = response.GetKey();
        if (!TypeDic.ContainsKey(key))
        {
            GLogger.LogError("Response Type is not find:" + key + ", please register Type and callback first!");
            return;

        }

        Type tp = TypeDic[key];


        ResponseVo vo = null;

        // With a body, the registered type is read from it; without one, a blank instance takes
        // module, cmd and status from the header.
        if (response.body != null)
        {
            MemoryStream mStream = new MemoryStream(response.body);//将byte数组写入内存流
            BinaryReader reader = new BinaryReader(mStream);  //将内存流写入读二进制流

            vo = (ResponseVo)Reflection.ReadObject(tp, reader);//开始读字段，确定类型，写入key:value
            vo.status = response.statuseCode; // the body holds no status: take the header's

        }
        else
        {
            vo = Activator.CreateInstance(tp) as ResponseVo;
            vo.cmd = response.cmd;
            vo.module = response.module;
            vo.status = response.statuseCode;
        }

        if (!FunctionDic.ContainsKey(key))
        {
            GLogger.LogError("Response callBack function is not find:" + key + ", please register callBack function");
            return;
        }

        GLogger.Log("***********************************receive server response***********************************" + vo.module + "  " + vo.cmd);

        lock (ResponseDic)
        {
            // Only the first pending response per key is kept; another with the same key arriving
            // before the next drain is discarded.
            if (!ResponseDic.ContainsKey(key))
            {
                ResponseDic.Add(key, vo);
            }
        }

    }


    //主线程
    /// <summary>
    /// Triggers the response message.
    /// </summary>
    public void trggleResponseMsg()
    {
        // Copies the keys under the lock, then for each key takes the response, runs its callback
        // and removes the entry, so keys arriving meanwhile wait for the next call.
        List<string> keys;
        lock (ResponseDic)
        {
            if (ResponseDic.Count <= 0)
            {
                return;
            }
            keys = new List<string>(ResponseDic.Keys);
        }


        for (int i = 0; i < keys.Count; i++)
        {
            string key = keys[i];
            ResponseVo vo;
            lock (ResponseDic)
            {
                vo = ResponseDic[key];
            }
            if (FunctionDic.ContainsKey(key))
            {
				
                // The callback runs outside the lock, so it can send requests or take time without
                // blocking processMessage.
                FunctionDic[key](vo);
            }
            lock (ResponseDic)
            {
                ResponseDic.Remove(key);
            }

        }

    }

    public void Disconnect()
    {
        if ((socket) != null)
        {
            // Closing also clears both registries, so callbacks must be registered again before
            // responses can be routed.
            socket.Close();
            FunctionDic.Clear();
            TypeDic.Clear();
        }

    }

    /**
    * 再次连接
    */
    private void ReConnect()
    {
        GLogger.LogError("===>>>>>>>>>>>>>>>>>>>>>>====================================host: " + host + " +====================port " + port);
        // Creates a fresh socket and handler with the stored host and port.
        initClient(host, port);
        GLogger.LogError("===********************************====================================host: " + host + " +====================port " + port);
        // The held request is resent only if the new connection succeeded; that send finds the
        // socket connected and clears lastRequest.
        if (lastRequest != null && byteHandler.IsConnected())
        {
            GLogger.LogError("333333333333===================================断线重连发送上一次消息请求==================================！lastRequest.cmd: " + lastRequest.cmd + " ======= " + lastRequest.module);
            SendMessage(lastRequest);

        }
        // Fires whether or not the reconnect succeeded.
        if (reConnectCallBack != null)
        {
            reConnectCallBack();

        }
    }

    /**
     * 发送请求
     * 
     * @param message
     */
    public void SendMessage(RequestVO message)
    {
        // While disconnected and not kicked off, the message is held and a reconnect is tried
        // instead of sending. When kicked off, framing proceeds and send drops the bytes because
        // the socket is not connected.
        if (!byteHandler.IsConnected() && !KickOffManage.isKickOff)
        {
            lastRequest = message;

            GLogger.Log("111111*********************************发送重新连接请求！！！！lastRequest.cmd: " + lastRequest.cmd + " ======= " + lastRequest.module);
            ReConnect();
            return;
        }
        else
        {
            if (lastRequest != null)
            {
                GLogger.Log("44444444444*********************************>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>*************lastRequest.cmd: " + lastRequest.cmd + " ======= " + lastRequest.module);
                lastRequest = null;
            }
        }
        int hashCode = 0;
        byte[] bodyBytes = Reflection.PackageToClass(message);
		
        // The last KEY_LEN bytes of the packed body are not sent. Example: 12 packed bytes give
        // bodyLen 10, a 24-byte buffer and a length field of 16.
        int bodyLen = bodyBytes.Length - SocketConstant.KEY_LEN;
		byte[] largeBuffer = new byte[SocketConstant.TOTAL_PACAGE_LEN + bodyLen];
		MemoryStream mStream = new MemoryStream(largeBuffer);
        BinaryWriter wirter = new BinaryWriter(mStream);
        wirter.Write(SocketConstant.HEADER_FLAG);//获取请求头 socket的通信协议
        // BinaryWriter writes each field little-endian at the width of its C# type.
        wirter.Write(bodyLen + SocketConstant.SKIP_BYTES_LEN);//获取请求主体大小
        wirter.Write(message.module);
        wirter.Write(message.cmd);
        hashCode = GetHashValue(bodyBytes);
        wirter.Write(hashCode);	//获取哈希值

        for (int i = 0; i < bodyLen; i++)
        {
            wirter.Write(bodyBytes[i]);
        }
        Stream receiveStream = wirter.BaseStream;
        // Only the bytes actually written, up to the stream's position, are copied out and sent,
        // not the whole preallocated buffer.
        byte[] bytes = new byte[receiveStream.Position];
        wirter.BaseStream.Position = 0;
        receiveStream.Read(bytes, 0, bytes.Length);
        GLogger.Log(bodyBytes.Length + "  " + hashCode + " f*d*saf*d*发送连接请求saf*55555555 d*sf*a ds**f d*s *f-------" + bytes.Length);
        byteHandler.send(bytes);
    }
	
    /**
     * 获取哈希值
     * 
     * @param bytes
     * @return
     */
    private int GetHashValue(byte[] bytes)
    {
        // The result is 2166136261 reinterpreted as a signed int and does not depend on bytes.
        int hash = unchecked((int)2166136261);
        return hash;
    }
}
