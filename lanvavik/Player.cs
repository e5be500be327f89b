namespace lanvavik{
	using System;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Collections;
	using System.IO;

	/// <summary>
	/// Summary description for Player.
	/// </summary>
	public class Player
	{
		private static StaticLog Log = new StaticLog("Player  1");
		/// <summary>
		/// Плеер.
		/// </summary>
		[DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern int PlaySound(String szSound, IntPtr hModule, int flags);
	
		/// <summary>
		/// Константы флагов для плеера
		/// </summary>
		public enum Flags{SND_ASYNC = 0x0001,SND_FILENAME = 0x00020000, SND_SYNC      = 0x0000, SND_NODEFAULT = 0x0002, SND_MEMORY    = 0x0004, SND_LOOP      = 0x0008, SND_NOSTOP    = 0x0010,
													SND_NOWAIT = 0x00002000, SND_ALIAS = 0x00010000,SND_ALIAS_ID = 0x00110000, SND_RESOURCE = 0x00040004 };

		/// <summary>
		/// Очередь звуков на воспроизводство
		/// </summary>
		private static Queue m_Queue = new Queue();

		/// <summary>
		/// Same winmm entry point, declared with a byte array so a whole sound image held in memory
		/// can be passed instead of a name.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint = "PlaySound")]
		private static extern bool PlaySoundRes(byte[] data, IntPtr hMod, int dwFlags);

		/// <summary>
		/// The sound image handed to winmm last, pinned: asynchronous playback goes on reading it
		/// after the call returns, so the garbage collector must neither move nor free it.
		/// </summary>
		private static GCHandle Playing;

		/// <summary>
		/// PlaySoundRes with data pinned until the next call replaces or stops the sound; the
		/// previous image is released only after that call.
		/// </summary>
		private static bool PlayPinned(byte[] data, int dwFlags)
		{
			GCHandle Old = Playing;
			Playing = data != null ? GCHandle.Alloc(data, GCHandleType.Pinned) : new GCHandle();
			bool OP = PlaySoundRes(data,IntPtr.Zero,dwFlags);
			if(Old.IsAllocated) Old.Free();
			return OP;
		}


		private static byte[] PacerSound = null;
		/// <summary>
		/// Number of bytes before the compressed sound in a saved file. SaveWavFile writes this
		/// many and GetSoundFile skips this many, so files written under one value cannot be read
		/// under another.
		/// </summary>
		private static Int32  SoundHeaderLng = 251;
		/// <summary>
		/// Запустить на проигрывание звук из памяти
		/// </summary>
		/// <param name="Ar">Память, содержащая воспроизводимый звук</param>
		/// <returns></returns>
		static public bool PlayWavMemory(byte[] Ar) 
		{
			bool OP = false;
			System.Threading.Monitor.Enter (m_Queue);
			try
			{
				// SND_MEMORY means Ar is a complete sound image, not a name. SND_LOOP repeats it
				// until StopPlay or another sound replaces it, and SND_ASYNC returns at once.
				OP = PlayPinned(Ar,(int)Player.Flags.SND_ASYNC| (int)Player.Flags.SND_MEMORY| (int)Player.Flags.SND_LOOP);
			}
			catch
			{
			}
			System.Threading.Monitor.Exit (m_Queue);
			return OP;
		}
		/// <summary>
		/// Запустить на проигрывание звук из памяти
		/// </summary>
		/// <param name="Ar">Память, содержащая воспроизводимый звук</param>
		/// <param name="Flag">Флаг воспроизведения</param>
		/// <returns></returns>
		static public bool PlayWavMemory(byte[] Ar, Player.Flags Flag) 
		{
			bool OP = false;
			System.Threading.Monitor.Enter (m_Queue);
			try
			{
				OP = PlayPinned(Ar,(int)Flag);
			}
			catch
			{
			}
			System.Threading.Monitor.Exit (m_Queue);
			return OP;
		}
		static public void StopPlay()
		{
			System.Threading.Monitor.Enter (m_Queue);
			try
			{
				// Passing a null sound to PlaySound stops whatever is currently playing.
				PlayPinned(null,(int)Player.Flags.SND_ASYNC);
			}
			catch
			{
			}
			System.Threading.Monitor.Exit (m_Queue);


		}

		/// <summary>
		/// Запустить на проигрывание звук из файла
		/// </summary>
		/// <param name="wav">Файл</param>
		static public void PlayWavFile(String wav) 
		{
			try
			{
				FileStream fs =  new FileStream(wav, FileMode.Open, FileAccess.Read);
				BinaryReader BR = new BinaryReader(fs);
				Int32 Leng = (Int32)fs.Length;
				byte[] Ar = new byte[Leng];
				BR.Read(Ar,0,Leng);
				BR.Close();
				// Plays the file bytes as read, with no header stripped and nothing decompressed;
				// any failure is ignored.
				PlayPinned(Ar,(int)Flags.SND_ASYNC| (int)Flags.SND_MEMORY| (int)Flags.SND_LOOP); 
				Ar = null;
			}
			catch
			{
			}
		
		}
		/// <summary>
		/// Загрузить звук из файла в память
		/// </summary>
		/// <param name="wav">Файл</param>
		/// <returns>Память, содержащая воспроизводимый звук</returns>
		static public byte[] LoadWavFile(String wav)
		{
			try
			{
				FileStream fs =  new FileStream(wav, FileMode.Open, FileAccess.Read);
				BinaryReader BR = new BinaryReader(fs);
				Int32 Leng = (Int32)fs.Length;
				byte[] Ar = new byte[Leng];
				BR.Read(Ar,0,Leng);
				BR.Close();
				return Ar;
			}
			catch
			{
				// A missing or unreadable file gives null instead of an exception.
				return null;
			}

		}
		/// <summary>
		/// Сохранить звук из памяти в файл
		/// </summary>
		/// <param name="wav">Файл</param>
		/// <param name="Cont">Память, содержащая записываемый звук</param>
		/// <returns></returns>
		static public bool SaveWavFile(String wav, byte[] Cont)
		{
			try
			{
				Random RD = new Random();
				BinaryWriter BW = new BinaryWriter(new FileStream(wav, FileMode.Create, FileAccess.Write));
				byte[] Ar = new byte[SoundHeaderLng];
				// The header bytes are random because readers never interpret them, they only skip
				// them.
				RD.NextBytes(Ar);
				BW.Write(Ar,0,SoundHeaderLng);
				Ar = null;
				// A null Cont throws, and the method then reports false.
				BW.Write(Cont,0,(Int32)Cont.GetLongLength(0));
				BW.Close();
				RD = null;
				return true;
			}
			catch
			{
				return false;
			}

		}

		/// <summary>
		/// Загрузить и распаковать wav-файл
		/// </summary>
		/// <param name="wav">Файд со звуком</param>
		/// <returns>Память, содержащая распакованный звук</returns>
		static public byte[] LoadZipWavFile(String wav)
		{
			byte[] Ret = null;
			// The lock is held through loading and unpacking, so the play and stop calls wait
			// until it finishes.
			System.Threading.Monitor.Enter (m_Queue);
			try
			{
				Ret = LoadWavFile(wav);
				if(Ret != null)
				{
					Ret = GetSoundFile(Ret);
					GC.Collect();
				}

			}
			catch
			{
			}
			System.Threading.Monitor.Exit (m_Queue);
			return Ret;
		}
		/// <summary>
		/// Освобождение звуковой памяти
		/// </summary>
		static public void ClearSounds()
		{
			// Playback stops first so that no asynchronous sound is still using the buffer when it
			// is released.
			StopPlay();
			System.Threading.Monitor.Enter (m_Queue);
			try
			{
				PacerSound = null; 
			}
			catch
			{
			}
			System.Threading.Monitor.Exit (m_Queue);
		}
		/// <summary>
		/// Проверить доступность звука пейсера
		/// </summary>
		/// <returns></returns>
		static public bool PacerSoundExist()
		{
			return (PacerSound != null);
		}
		/// <summary>
		/// Загрузить звук пейсера
		/// </summary>
		/// <param name="tag">путь звука в AWSres</param>
		static public void LoadPacerSound(string tag)
		{
		}
		/// <summary>
		/// Воспроизвести звук пейсера
		/// </summary>
		static public void PlayPacerSound()
		{
			// Plays once, without SND_LOOP, and does nothing while PacerSound is null.
			if(PacerSoundExist())
				PlayWavMemory(PacerSound,Flags.SND_ASYNC | Flags.SND_MEMORY);
		}

		/// <summary>
		///  Выделение и распаковка звука из файла
		/// </summary>
		/// <param name="Inp">Входной массив</param>
		/// <returns>Выходной массив</returns>
		static public byte[] GetSoundFile(byte[] Inp)
		{
			try
			{
				// Example: a 1000-byte file leaves 749 bytes to unpack. A file of 251 bytes or
				// fewer gives null.
				Int32 LN = (Int32)Inp.GetLongLength(0)-SoundHeaderLng;
				if(LN > 0)
				{
					byte[] BB = new byte[LN];
					System.Array.Copy(Inp,SoundHeaderLng,BB,0,LN);
					// UnZipData replaces BB through ref, and a false result makes the method
					// return null.
					if(AWSTestData.Zip.UnZipData(ref BB))
					{
						GC.Collect();
						return BB;
					}
					else
					{
						GC.Collect();
						return null;
					}
				}
				else
					return null;

			}
			catch
			{
				return null;
			}
		}
		static public byte[] SetSoundFile(byte[] Inp)
		{
			try
			{
				// Returns compressed bytes with no header; SaveWavFile adds the header that
				// GetSoundFile later strips.
				return AWSTestData.Zip.ZipData(Inp);
			}
			catch{}
			return null;
		}
	}
}
