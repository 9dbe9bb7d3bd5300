/*
 * Reversible byte-to-text encoding in the style of Base64. Encode turns the string's bytes into
 * 6-bit values read most significant bit first, then adds 60 so each output byte lies between 60
 * and 123. Decode subtracts 60 and packs every four values back into three bytes. Both directions
 * convert text through Encoding.Default.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Text;

public class MD5Code

{

	public MD5Code()

	{

	}

	

	/// <summary>

	/// 直接将字符串进行编码

	/// </summary>

	/// <param name="source">明文字符串</param>

	/// <returns>编码后字符串</returns>

	public static string Encode(string source)

	{

		//将字符串转换为Byte[]数组

		Byte[] byteArray = System.Text.Encoding.Default.GetBytes(source);

		//声明保存编码后Byte[]数组

		Byte[] resultArray;

		//如果要编码字符串长度为3的倍数，则用原数组创建编码后数组

		if(byteArray.Length%3 == 0)

		{

			// Three input bytes give four 6-bit values, so 6 bytes give 8.
			resultArray = new Byte[byteArray.Length * 4/3];

		}

		//如果要编码字符串长度不为3的倍数，则用比原数组长至少一个字节的数组创建编码后数组

		else

		{

			// One extra slot holds the leftover bits: 4 bytes give 16/3=5 plus 1, which is five
			// full groups covering 30 bits and one slot for the last 2 bits.
			resultArray = new Byte[byteArray.Length *4/3 + 1];

		}

		//声明一个包含一个Byte的数组，用于把按6Bit分割后的每6Bit数据转换为Byte

		Byte[] TempArray = new Byte[1];

		//把要编码的字符数组转换为Bit数组

		BitArray bitArray = new BitArray(byteArray);

		BitArray NewBitArray  = new BitArray(bitArray.Length);

		// BitArray stores each byte least significant bit first; this loop reverses every byte so
		// the bit stream reads most significant bit first.
		for(int i = 0,Count = bitArray.Length/8;i<Count;i++)

		{

			for(int j = 7;j>=0;j--)

			{

				NewBitArray[i*8+j] = bitArray[i*8+7-j];

			}

		}

		BitArray newByte = new BitArray(6);

		//按编码后Byte数组的每个位置进行赋值

		for(int i = 0,Count = bitArray.Length/6; i<Count; i++)

		{

			for(int j = 0;j<6; j++)
			
			{

				// Index 5-j puts the group's first bit on top, so CopyTo yields the 6-bit value;
				// bits 010000 give 16.
				newByte[5-j]=NewBitArray[i*6+j];
				

			}
			

			newByte.CopyTo(TempArray,0);

			resultArray[i] = TempArray[0];

		}

		

		//判断当不是3的倍数时即长度为1，2，4，5，7..时，对最后添加的字节进行填充，因为不是3的倍数就会有4*n+1个字节，最后添加的一个不够6为，后面没有数据据，因此需要＋00000，或+00，或+0000，以补足6位

		if(byteArray.Length %3 == 1)

		{

			// One leftover byte leaves its low 2 bits. The byte cast after the left shift by 6
			// drops the higher bits, and the right shift by 2 puts the two bits on top of a 6-bit
			// value, so low bits 01 give 16.
			resultArray[resultArray.Length-1] = (Byte)((Byte)(byteArray[byteArray.Length -1]<<6) >> 2);

		}

		else if(byteArray.Length %3 == 2)

		{

			// Two leftover bytes leave the last byte's low 4 bits, moved up two places, so 1111
			// gives 60.
			resultArray[resultArray.Length-1] = (Byte)((Byte)(byteArray[byteArray.Length -1]<<4) >> 2);

		}

		for(int i = 0;i<resultArray.Length;i++)

		{

			// For the single byte 0x41, the values 16 and 16 become 76 and 76.
			resultArray[i] = (Byte)(resultArray[i] + 60);

		}

		//返回对应的编码后的字符串
		return System.Text.Encoding.Default.GetString(resultArray);
	}

	/// <summary>

	/// 把编码后的字符串进行解码

	/// </summary>

	/// <param name="source">编码后字符串</param>

	/// <returns>返回解码后的字符串</returns>

	public static string Decode(string source)

	{

		//将要解码字符串转换为解码前字节数组
		Byte[] byteArray = System.Text.Encoding.Default.GetBytes(source);
		//声明解码后字节数组
		Byte[] resultArray = new Byte[byteArray.Length*3/4];

		for(int i = 0; i<byteArray.Length; i++)

		{

			// Undoes Encode's +60 before any shifting.
			byteArray[i] = (Byte)(byteArray[i] - 60);

		}

		//按解码前相反的顺序进行赋值

		for(int i = 0,Count = byteArray.Length / 4;i<Count;i++)

		{

			// Each group of four values rebuilds three bytes from bits split 6+2, 4+4 and 2+6; the
			// byte casts drop bits shifted past the top.
			resultArray[i*3] = (Byte)(byteArray[i*4]<<2);

			resultArray[i*3] = (Byte)(resultArray[i*3] + (Byte)(byteArray[i*4+1] >>4));

			resultArray[i*3+1] = (Byte)(byteArray[i*4+1]<<4);

			resultArray[i*3+1] = (Byte)(resultArray[i*3+1] + (Byte)(byteArray[i*4+2]>> 2));

			resultArray[i*3+2] = (Byte)(byteArray[i*4+2]<<6);

			resultArray[i*3+2] = (Byte)(resultArray[i*3+2] + byteArray[i*4+3]);

		}

		// The output length n*3/4 selects the tail case: 3 values give 2 bytes and 2 values give 1
		// byte, each rebuilt from the last encoded values.
		if(resultArray.Length%3 == 2)

		{

			resultArray[resultArray.Length-2] = (Byte)((Byte)(byteArray[byteArray.Length-3]<<2)+(Byte)(byteArray[byteArray.Length-2]>>4));

			resultArray[resultArray.Length-1] = (Byte)((Byte)(byteArray[byteArray.Length-2]<<4)+(Byte)(byteArray[byteArray.Length-1]>>2));

		}

		else if(resultArray.Length%3==1)

		{

			resultArray[resultArray.Length-1] = (Byte)((Byte)(byteArray[byteArray.Length-2]<<2)+(Byte)(byteArray[byteArray.Length-1]>>4));

		}

		return System.Text.Encoding.Default.GetString(resultArray);

	}

}
