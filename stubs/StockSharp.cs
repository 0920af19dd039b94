// Stands in for the StockSharp libraries: only the members CandleConverter calls.
using System;
using System.Collections.Generic;
using System.IO;
using StockSharp.BusinessEntities;
using StockSharp.Messages;

namespace StockSharp.BusinessEntities
{
	public class ExchangeBoard
	{
		public static ExchangeBoard Nyse = new ExchangeBoard { Code = "NYSE" };
		public string Code;
	}

	public class Security
	{
		public string Id;
		public ExchangeBoard Board;
	}
}

namespace StockSharp.Messages
{
	public struct SecurityId
	{
		public string SecurityCode, BoardCode;
	}

	public class CandleMessage
	{
		public SecurityId SecurityId;
		public DateTimeOffset OpenTime, CloseTime;
		public decimal OpenPrice, HighPrice, LowPrice, ClosePrice, TotalVolume;
	}

	public class TimeFrameCandleMessage : CandleMessage
	{
		public TimeSpan Arg;
	}
}

namespace StockSharp.Algo
{
	public static class Extensions
	{
		public static SecurityId ToSecurityId(this Security security)
		{
			return new SecurityId { SecurityCode = security.Id.Split('@')[0], BoardCode = security.Board.Code };
		}
	}
}

namespace StockSharp.Algo.Storages
{
	public enum StorageFormats
	{
		Binary,
	}

	public class LocalMarketDataDrive
	{
		public string Path;
	}

	public class CandleStorage
	{
		public string Folder, FileName;

		/// <summary>
		/// This stub writes every candle's times and prices as raw values into one file, unlike
		/// StockSharp's binary storage, which uses its own compressed format with separate files
		/// per day.
		/// </summary>
		public void Save(IEnumerable<CandleMessage> candles)
		{
			Directory.CreateDirectory(Folder);
			using var writer = new BinaryWriter(File.Create(Folder + "/" + FileName));
			foreach (var candle in candles)
			{
				writer.Write(candle.OpenTime.UtcTicks);
				writer.Write(candle.CloseTime.UtcTicks);
				writer.Write(candle.OpenPrice);
				writer.Write(candle.HighPrice);
				writer.Write(candle.LowPrice);
				writer.Write(candle.ClosePrice);
				writer.Write(candle.TotalVolume);
			}
		}
	}

	public class StorageRegistry
	{
		public LocalMarketDataDrive DefaultDrive;

		public CandleStorage GetCandleMessageStorage(Type candleType, Security security, TimeSpan timeFrame, LocalMarketDataDrive drive, StorageFormats format)
		{
			return new CandleStorage
			{
				Folder = (drive ?? DefaultDrive).Path + "/" + security.Id,
				FileName = candleType.Name + "_" + timeFrame.ToString(@"hh\-mm\-ss") + ".bin",
			};
		}
	}
}
