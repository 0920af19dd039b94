/*
 * Reads comma-separated five-minute bars for one NYSE security from a text file, builds a candle
 * message per line, and saves them to a local binary candle store. Every line is parsed before any
 * storage is set up.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using StockSharp.BusinessEntities;
using StockSharp.Messages;
using StockSharp.Algo;
using StockSharp.Algo.Storages;

namespace CandleConverter
{
	class Program
	{
		static void Main(string[] args)
		{
			var security = new Security()
			{
				Id = "ACCN@NYSE",
				Board = ExchangeBoard.Nyse,
			};

			var path = @"../../ACCN.txt";

			if (!File.Exists(path))
			{
				Console.WriteLine("File {0} not found", path);
				Console.Read();
				Environment.Exit(0);
			}

			var allLines = File.ReadAllLines(path);

			var tf = TimeSpan.FromMinutes(5);
			var candles = new List<CandleMessage>();

			// Every line is read as data, so a header row or a line with fewer than seven columns
			// throws.
			for (var i = 0; i < allLines.Count(); i++)
			{
				var arr = allLines[i].Split(',');
				// The date and time columns are joined with no separator, so time column 0930
				// becomes 09:30, with the machine's local offset.
				var time = DateTimeOffset.ParseExact(arr[0] + arr[1], "dd/MM/yyyyHHmm", System.Globalization.CultureInfo.InvariantCulture);

				var candle = new TimeFrameCandleMessage
				{
					SecurityId = security.ToSecurityId(),
					Arg = tf,
					OpenTime = time,
					OpenPrice = decimal.Parse(arr[2], System.Globalization.CultureInfo.InvariantCulture),
					HighPrice = decimal.Parse(arr[3], System.Globalization.CultureInfo.InvariantCulture),
					LowPrice = decimal.Parse(arr[4], System.Globalization.CultureInfo.InvariantCulture),
					ClosePrice = decimal.Parse(arr[5], System.Globalization.CultureInfo.InvariantCulture),
					CloseTime = time.Add(tf),
					TotalVolume = decimal.Parse(arr[6], System.Globalization.CultureInfo.InvariantCulture),
				};

				candles.Add(candle);
			}
			
			var dataDir = @"../Data";
			if (!Directory.Exists(dataDir))
				Directory.CreateDirectory(dataDir);

			var storageRegistry = new StorageRegistry
			{
				DefaultDrive = new LocalMarketDataDrive { Path = dataDir }
			};

			// Storage is keyed by candle type, security and the same five-minute frame stored in
			// each candle's Arg.
			var candleStorage = storageRegistry.GetCandleMessageStorage(typeof(TimeFrameCandleMessage), security, tf, null, StorageFormats.Binary);

			candleStorage.Save(candles);
			Console.Read();
		}
	}
}
