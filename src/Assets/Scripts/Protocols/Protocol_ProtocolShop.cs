/*
 * Builds shop request packets with the same count/qos header as the other protocols. The requests
 * open the shop, fetch or refresh one shop type, or buy an item by id within a type. The method
 * table also lists reply ids, including a ShopTime_failed that has no request counterpart.
 */
using System;
using System.Linq;

public class ProtocolShop_METHOD
{
	//method ids
	//message meta send to server
	public const int uMethodID_ShopOpen_request = 386437990;
	public const int uMethodID_ShopDatas_request = 817150661;
	public const int uMethodID_ShopRefresh_request = 1377077047;
	public const int uMethodID_ShopBuy_request = 683834630;
	//message meta recv from server
	public const int uMethodID_ShopShopOpen_succeed = 1582130279;
	public const int uMethodID_ShopRefresh_succeed = 1189242290;
	public const int uMethodID_ShopRefresh_failed = 2061165025;
	public const int uMethodID_ShopDatas_succeed = 629315904;
	public const int uMethodID_ShopDatas_failed = 761843387;
	public const int uMethodID_ShopBuy_succeed = 495999873;
	public const int uMethodID_ShopBuy_failed = 875576742;
	public const int uMethodID_ShopTime_failed = 218509059;
};
public class ProtocolShop_SendRequest
{

	public static Packet ShopOpen_request()
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(386437990);//ProtocolShop_METHOD.uMethodID_ShopOpen_request
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	/// <summary>
	/// The data and refresh requests share one layout, the id followed by an EShopType, and differ
	/// only in method id.
	/// </summary>
	public static Packet ShopDatas_request(EShopType Type)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(817150661);//ProtocolShop_METHOD.uMethodID_ShopDatas_request
		EShopType.Write(send_buf, Type);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet ShopRefresh_request(EShopType Type)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1377077047);//ProtocolShop_METHOD.uMethodID_ShopRefresh_request
		EShopType.Write(send_buf, Type);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	/// <summary>
	/// The shop type is written before the int Id, so the server reads the type first; changing the
	/// argument order here changes the bytes sent.
	/// </summary>
	public static Packet ShopBuy_request(EShopType Type, int Id)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(683834630);//ProtocolShop_METHOD.uMethodID_ShopBuy_request
		EShopType.Write(send_buf, Type);
		send_buf.WriteInt(Id);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}
}
