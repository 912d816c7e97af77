/*
 * Protocol sizes shared by both directions: incoming frames need HEADER_FLAG_LENGTH +
 * HEADER_LENGTH = 8 bytes before parsing, and outgoing buffers take TOTAL_PACAGE_LEN plus the body
 * minus KEY_LEN.
 */
using UnityEngine;

public class SocketConstant {
	/**
	 * 字符集类型
	 */
	public const string CHARSET = "UTF-8";

	/**
	 * 包头flag
	 */
	public const int HEADER_FLAG = unchecked((int)0x9120FD74);

	/**
	 * 包头长度
	 */
	public const int HEADER_LENGTH = 4;

	/**
	 * 标识长度
	 */
	public const int HEADER_FLAG_LENGTH = 4;

	/**
	 * 模块+命令字节数+statuseCode 总跳过长度
	 */
	public const int SKIP_BYTES_LEN = 6;

	/**
	 * 包头+包体长度+模块编号+cmd编号+fastHash值总长度
	 */
	public const int PACKAGE_VALUE_HEAD_LENGTH = 10;

	/**
	 * 包头+包体长度+包头验证标记+模块编号+cmd编号+自定义字段(以后可能会增加)+fastHash值 总长度
	 */
	public const int TOTAL_PACAGE_LEN = 14;

	/**
	 * 协议key长度
	 */
	public const int KEY_LEN = 2;

}
