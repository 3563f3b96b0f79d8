/*
 * Module1 provides helpers for structures kept in native memory layout, reached through fixed byte
 * offsets. It compares and copies these structures, tears down native vectors, trees and hash
 * tables through delete, and keeps GCHandle slots that let native structures refer to managed
 * route tags and animator listeners. It also maps activity-profile names to images and filters
 * profiles. The data-store methods all resolve the adventure with GetDataStoreAdventure and
 * forward to adventure or database functions, using the database embedded at offset 16 when one is
 * needed. A route-tag handle slot must be filled by AllocHandle before SetHandleTarget or
 * GetHandleTarget are used, and FreeHandle zeroes it again.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1 {
	/// <summary>
	/// Compares the two features at fixed offsets: ints at 0 and 4, a native vector at 8, a native
	/// string at 20, an int at 44 and one byte at 48. The &amp;&amp; chain stops at the first
	/// mismatch, so the vector and string comparisons run only when the leading ints already agree.
	/// The offsets must match the native layout exactly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DisplayFeatureEquals(map.DisplayFeature_t* a, map.DisplayFeature_t* rhs)
	{
		bool result;
		if (*(int*)a == *(int*)rhs && *(int*)((byte*)a + 4) == *(int*)((byte*)rhs + 4) && AreNativeVectorsEqual((Standard.NativeVector*)((byte*)a + 8), (Standard.NativeVector*)((byte*)rhs + 8)) && AreStringsEqual((Standard.NativeString*)((byte*)a + 20), (Standard.NativeString*)((byte*)rhs + 20)) && *(int*)((byte*)a + 44) == *(int*)((byte*)rhs + 44) && *((byte*)a + 48) == *((byte*)rhs + 48))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Treats the aph as an api, so it relies on both types keeping the owned vector pointer in
	/// their first 4 bytes.
	/// </summary>
	internal unsafe static void ReleaseAph(App.Core.aph* a)
	{
		DestroyApi((Standard.api*)a);
	}

	internal unsafe static void DestroyAaa(Standard.NativeVector* a)
	{
		DestroyNativeVector(a);
	}

	/// <summary>
	/// The first 32-bit word holds a pointer to a heap-allocated native vector. A zero word means
	/// there is nothing to release and the call does nothing. Otherwise the vector's contents are
	/// destroyed before its own storage is deleted, and that order matters because delete alone
	/// would not release what the vector owns.
	/// </summary>
	internal unsafe static void DestroyApi(Standard.api* a)
	{
		Standard.NativeVector* ptr = (Standard.NativeVector*)(*(int*)a);
		if (ptr != null)
		{
			DestroyNativeVector(ptr);
			delete((void*)ptr);
		}
	}

	/// <summary>
	/// The vector is always destroyed in place, and bit 0 of A_0 decides whether its storage is
	/// also freed. With A_0 = 1 the memory is deleted. With A_0 = 0 only the contents are released
	/// and the memory stays with the caller. The same pointer is returned in both cases.
	/// </summary>
	internal unsafe static void* DeleteAaa(Standard.NativeVector* a, uint A_0)
	{
		DestroyNativeVector(a);
		if ((A_0 & 1U) != 0U)
		{
			delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Ignores both arguments and accepts every profile.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AcceptAllProfiles(cw.ActivityProfileOptionsFilter_t* a, pro.Profile_t* A_0)
	{
		return true;
	}

	/// <summary>
	/// Copies the four input iterators into locals of the iterator type nyv expects, then hands
	/// them on with a as the result slot. Returning a lets callers use the result in place.
	/// </summary>
	internal unsafe static Standard.apl* FindFirstOfRange(Standard.apl* a, Standard.ei _First1, Standard.ei _Last1, Standard.ei _First2, Standard.ei _Last2, Standard.apl _Dest, Standard.SamplePredicate _Pred)
	{
		Standard.wu first1, last1, first2;
		Standard.wu last2 = _Last2;
		first2 = _First2;
		last1 = _Last1;
		first1 = _First1;
		nyv(a, first1, last1, first2, last2, _Dest, _Pred);
		return a;
	}

	/// <summary>
	/// The filter keeps a GCHandle slot at offset 4 whose target is a route tag, and the profile id
	/// is the int at offset 52 of the profile. For example, with a tag ProfileId of 3 and a profile
	/// id of 3, the result is true whatever the profile's setting. Any other profile falls back to
	/// IsProfileEnabled.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MatchesRouteOrProfile(cf.ActivityProfileRouteFilter_t* a, pro.Profile_t* aProfile)
	{
		bool result;
		if (GetHandleTarget((RouteTagHandle*)((byte*)a + 4)).ProfileId == *(int*)((byte*)aProfile + 52))
		{
			result = true;
		}
		else
		{
			result = IsProfileEnabled((bc.ActivityProfileFilter_t*)a, aProfile);
		}
		return result;
	}

	/// <summary>
	/// Allocates a GCHandle with no target yet; SetHandleTarget fills it in later. The slot is a
	/// 32-bit int, so the handle value is stored through ToInt32.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static RouteTagHandle* AllocHandle(RouteTagHandle* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = intPtr.ToInt32();
		return a;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the slot, frees it and writes 0 back, so a released slot reads as
	/// zero. The slot must hold a value from AllocHandle that has not already been freed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandle(RouteTagHandle* a)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Replaces the handle's target in place; the slot value itself does not change. The GCHandle
	/// keeps the route tag reachable until FreeHandle runs.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static RouteTagHandle* SetHandleTarget(RouteTagHandle* a, bc.RouteTag_t t)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Target = t;
		return a;
	}

	/// <summary>
	/// Casts the handle's target back to a route tag. A handle whose target was never set yields
	/// null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static bc.RouteTag_t GetHandleTarget(RouteTagHandle* a)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		return (bc.RouteTag_t)gchandle.Target;
	}

	/// <summary>
	/// Copies each member from A_0 into a at its own offset: bytes 4–18, ints at 20, 24, 72, 124
	/// and 128, doubles from 32 to 112, and a byte at 120. Bytes 0–3 are not copied, so the
	/// destination keeps its own first word. The gaps between members are left as they were.
	/// Returns a so the call can be chained.
	/// </summary>
	internal unsafe static gdb.RoutePreferences_t* CopyRoutePreferences(gdb.RoutePreferences_t* a, gdb.RoutePreferences_t* A_0)
	{
		*((byte*)a + 4) = *((byte*)A_0 + 4);
		*((byte*)a + 5) = *((byte*)A_0 + 5);
		*((byte*)a + 6) = *((byte*)A_0 + 6);
		*((byte*)a + 7) = *((byte*)A_0 + 7);
		*((byte*)a + 8) = *((byte*)A_0 + 8);
		*((byte*)a + 9) = *((byte*)A_0 + 9);
		*((byte*)a + 10) = *((byte*)A_0 + 10);
		*((byte*)a + 11) = *((byte*)A_0 + 11);
		*((byte*)a + 12) = *((byte*)A_0 + 12);
		*((byte*)a + 13) = *((byte*)A_0 + 13);
		*((byte*)a + 14) = *((byte*)A_0 + 14);
		*((byte*)a + 15) = *((byte*)A_0 + 15);
		*((byte*)a + 16) = *((byte*)A_0 + 16);
		*((byte*)a + 17) = *((byte*)A_0 + 17);
		*((byte*)a + 18) = *((byte*)A_0 + 18);
		*(int*)((byte*)a + 20) = *(int*)((byte*)A_0 + 20);
		*(int*)((byte*)a + 24) = *(int*)((byte*)A_0 + 24);
		*(double*)((byte*)a + 32) = *(double*)((byte*)A_0 + 32);
		*(double*)((byte*)a + 40) = *(double*)((byte*)A_0 + 40);
		*(double*)((byte*)a + 48) = *(double*)((byte*)A_0 + 48);
		*(double*)((byte*)a + 56) = *(double*)((byte*)A_0 + 56);
		*(double*)((byte*)a + 64) = *(double*)((byte*)A_0 + 64);
		*(int*)((byte*)a + 72) = *(int*)((byte*)A_0 + 72);
		*(double*)((byte*)a + 80) = *(double*)((byte*)A_0 + 80);
		*(double*)((byte*)a + 88) = *(double*)((byte*)A_0 + 88);
		*(double*)((byte*)a + 96) = *(double*)((byte*)A_0 + 96);
		*(double*)((byte*)a + 104) = *(double*)((byte*)A_0 + 104);
		*(double*)((byte*)a + 112) = *(double*)((byte*)A_0 + 112);
		*((byte*)a + 120) = *((byte*)A_0 + 120);
		*(int*)((byte*)a + 124) = *(int*)((byte*)A_0 + 124);
		*(int*)((byte*)a + 128) = *(int*)((byte*)A_0 + 128);
		return a;
	}

	/// <summary>
	/// The slot holds a pointer to route preferences, or 0. An existing object is overwritten in
	/// place, so the address stays the same for anyone else holding it. An empty slot gets a new
	/// 136-byte object built as a copy of aValue.
	/// </summary>
	internal unsafe static void AssignRoutePreferences(App.Core.adj* a, gdb.RoutePreferences_t* aValue)
	{
		bool flag = *(int*)a != 0;
		if (flag)
		{
			CopyRoutePreferences((gdb.RoutePreferences_t*)(*(int*)a), aValue);
		}
		else
		{
			// 136 bytes covers the last copied int at offset 128 and pads the size to a multiple
			// of 8 for the doubles.
			gdb.RoutePreferences_t* ptr = (gdb.RoutePreferences_t*)@new(136U);
			if (ptr != null)
			{
				ptr = ConstructRoutePreferencesCopy(ptr, aValue);
			}
			else
			{
				// If allocation returned null, the slot stays 0, so the next call will try to
				// allocate again.
				ptr = null;
			}
			*(int*)a = (int)ptr;
		}
	}

	/// <summary>
	/// Follows the same rule as MatchesRouteOrProfile, except the selected profile id is stored
	/// directly as an int at offset 4 of the filter rather than behind a GCHandle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MatchesSelectedProfile(ct.AcitivityProfileSelectionFilter_t* a, pro.Profile_t* aProfile)
	{
		bool result;
		if (*(int*)((byte*)a + 4) == *(int*)((byte*)aProfile + 52))
		{
			result = true;
		}
		else
		{
			result = IsProfileEnabled((bc.ActivityProfileFilter_t*)a, aProfile);
		}
		return result;
	}

	/// <summary>
	/// Maps a profile display name to a resource name, using a culture-sensitive CompareTo test for
	/// each name in turn. For example, "Tour Cycling" becomes "TourcyclingProfile". "Direct" shares
	/// the "Route_24" resource, and "None" maps to the custom route image. Any other name returns
	/// null before the cache is touched. A null aImageName throws on the first CompareTo.
	/// </summary>
	internal static Image GetProfileImage(string aImageName)
	{
		string name = string.Empty;
		bool flag = aImageName.CompareTo("Automotive") == 0;
		if (flag)
		{
			name = "AutomotiveProfile";
		}
		else
		{
			bool flag2 = aImageName.CompareTo("Motorcycling") == 0;
			if (flag2)
			{
				name = "MotorcyclingProfile";
			}
			else
			{
				bool flag3 = aImageName.CompareTo("Walking") == 0;
				if (flag3)
				{
					name = "WalkingProfile";
				}
				else
				{
					bool flag4 = aImageName.CompareTo("Hiking") == 0;
					if (flag4)
					{
						name = "HikingProfile";
					}
					else
					{
						bool flag5 = aImageName.CompareTo("Mountaineering") == 0;
						if (flag5)
						{
							name = "MountaineeringProfile";
						}
						else
						{
							bool flag6 = aImageName.CompareTo("Bicycling") == 0;
							if (flag6)
							{
								name = "BicyclingProfile";
							}
							else
							{
								bool flag7 = aImageName.CompareTo("Tour Cycling") == 0;
								if (flag7)
								{
									name = "TourcyclingProfile";
								}
								else
								{
									bool flag8 = aImageName.CompareTo("Mountain Biking") == 0;
									if (flag8)
									{
										name = "MountainBikingProfile";
									}
									else
									{
										bool flag9 = aImageName.CompareTo("ATV") == 0;
										if (flag9)
										{
											name = "ATVProfile";
										}
										else
										{
											bool flag10 = aImageName.CompareTo("Dirt Biking") == 0;
											if (flag10)
											{
												name = "DirtBikeProfile";
											}
											else
											{
												bool flag11 = aImageName.CompareTo("Trucking") == 0;
												if (flag11)
												{
													name = "TruckingProfile";
												}
												else
												{
													bool flag12 = aImageName.CompareTo("RV") == 0;
													if (flag12)
													{
														name = "RVProfile";
													}
													else
													{
														bool flag13 = aImageName.CompareTo("Off Roading") == 0;
														if (flag13)
														{
															name = "OffroadProfile";
														}
														else
														{
															bool flag14 = aImageName.CompareTo("Direct") == 0;
															if (flag14)
															{
																name = "Route_24";
															}
															else
															{
																bool flag15 = aImageName.CompareTo("None") == 0;
																if (flag15)
																{
																	name = "CustomRouteActivityProfile";
																}
																else
																{
																	return null;
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Every name found above is looked up in the "Trinity" resource set of the profile image
		// cache.
		return ad.ImageCache_t.Instance.ProfileImages.ResourceImage("Trinity", name);
	}

	/// <summary>
	/// Recognises the same names as GetProfileImage, each with "-RouteBadge" appended to its
	/// resource name, but reads from the route-badge cache. "Direct" is the exception and still
	/// uses the plain "Route_24" resource. Unknown names return null.
	/// </summary>
	internal static Image GetProfileRouteBadge(string aImageName)
	{
		string name = string.Empty;
		bool flag = aImageName.CompareTo("Automotive") == 0;
		if (flag)
		{
			name = "AutomotiveProfile-RouteBadge";
		}
		else
		{
			bool flag2 = aImageName.CompareTo("Motorcycling") == 0;
			if (flag2)
			{
				name = "MotorcyclingProfile-RouteBadge";
			}
			else
			{
				bool flag3 = aImageName.CompareTo("Walking") == 0;
				if (flag3)
				{
					name = "WalkingProfile-RouteBadge";
				}
				else
				{
					bool flag4 = aImageName.CompareTo("Hiking") == 0;
					if (flag4)
					{
						name = "HikingProfile-RouteBadge";
					}
					else
					{
						bool flag5 = aImageName.CompareTo("Mountaineering") == 0;
						if (flag5)
						{
							name = "MountaineeringProfile-RouteBadge";
						}
						else
						{
							bool flag6 = aImageName.CompareTo("Bicycling") == 0;
							if (flag6)
							{
								name = "BicyclingProfile-RouteBadge";
							}
							else
							{
								bool flag7 = aImageName.CompareTo("Tour Cycling") == 0;
								if (flag7)
								{
									name = "TourcyclingProfile-RouteBadge";
								}
								else
								{
									bool flag8 = aImageName.CompareTo("Mountain Biking") == 0;
									if (flag8)
									{
										name = "MountainBikingProfile-RouteBadge";
									}
									else
									{
										bool flag9 = aImageName.CompareTo("ATV") == 0;
										if (flag9)
										{
											name = "ATVProfile-RouteBadge";
										}
										else
										{
											bool flag10 = aImageName.CompareTo("Dirt Biking") == 0;
											if (flag10)
											{
												name = "DirtBikeProfile-RouteBadge";
											}
											else
											{
												bool flag11 = aImageName.CompareTo("Trucking") == 0;
												if (flag11)
												{
													name = "TruckingProfile-RouteBadge";
												}
												else
												{
													bool flag12 = aImageName.CompareTo("RV") == 0;
													if (flag12)
													{
														name = "RVProfile-RouteBadge";
													}
													else
													{
														bool flag13 = aImageName.CompareTo("Off Roading") == 0;
														if (flag13)
														{
															name = "OffroadProfile-RouteBadge";
														}
														else
														{
															bool flag14 = aImageName.CompareTo("Direct") == 0;
															if (flag14)
															{
																name = "Route_24";
															}
															else
															{
																bool flag15 = aImageName.CompareTo("None") == 0;
																if (flag15)
																{
																	name = "CustomRouteActivityProfile-RouteBadge";
																}
																else
																{
																	return null;
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return ad.ImageCache_t.Instance.RouteBadgeImages.ResourceImage("Trinity", name);
	}

	/// <summary>
	/// Reads the bool setting view at offset 56 of the profile and returns true when its byte is 0.
	/// The filter argument is not read, which lets the route and selection filters share this
	/// fallback.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsProfileEnabled(bc.ActivityProfileFilter_t* a, pro.Profile_t* aProfile)
	{
		return *(byte*)GetBoolValue((win.BoolSettingView*)((byte*)aProfile + 56)) == 0;
	}

	internal static Image GetProfileImageById(int aProfileId)
	{
		return LoadProfileImage(aProfileId);
	}

	internal static Image GetProfileBadgeById(int aProfileId)
	{
		return LoadProfileBadge(aProfileId);
	}

	/// <summary>
	/// Adds a separator and then the edit item, so the item always ends up last, set apart from the
	/// existing entries. Each call adds both items again.
	/// </summary>
	internal static void AddEditMenuItem(ToolStripDropDownButton aToolStripDropDown, EventHandler aEditEventHandler)
	{
		aToolStripDropDown.DropDownItems.Add(new ToolStripSeparator());
		aToolStripDropDown.DropDownItems.Add((ToolStripItem)CreateEditMenuItem(aEditEventHandler));
	}

	/// <summary>
	/// Follows the same sequence as AddEditMenuItem, with the activity item placed after a new
	/// separator.
	/// </summary>
	internal static void AddActivityMenuItem(ToolStripDropDownButton aToolStripDropDown, EventHandler aActivityEventHandler)
	{
		aToolStripDropDown.DropDownItems.Add(new ToolStripSeparator());
		aToolStripDropDown.DropDownItems.Add((ToolStripItem)CreateActivityMenuItem(aActivityEventHandler));
	}

	/// <summary>
	/// Acts only when the current activity profile id is 0; a non-zero id is left untouched. For
	/// example, an initial id of 4 is stored as 4. The status object is fetched again for the
	/// write.
	/// </summary>
	internal unsafe static void EnsureDefaultSetting()
	{
		bool flag = *GetCurrentActivityProfileId((win.ps*)GetActivityProfileStatus()) == 0;
		if (flag)
		{
			int num = GetInitialActivityProfileId();
			int num2;
			if (num != 0)
			{
				num2 = num;
			}
			else
			{
				// A zero result from GetInitialActivityProfileId is treated as "no value" and replaced by 7.
				num2 = 7;
			}
			num = num2;
			xiv(GetActivityProfileStatus(), num);
		}
	}

	/// <summary>
	/// Copies the first 32-bit word of a into b and returns b. CopyValue and CopyUkValue below work
	/// the same way for their own types.
	/// </summary>
	internal unsafe static Standard.ei* CopyIntValue(Standard.ContainerPair* a, Standard.ei* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsIteratorEqual(Standard.apu* a, Standard.apu* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal unsafe static void FreeBuffer(Standard.apz* a)
	{
		delete((void*)(*(int*)a));
	}

	/// <summary>
	/// Zeroes both words before passing the object to obw, so obw starts from a known state. Its
	/// return value then becomes the first word. The other arguments are not read. InitBuffer and
	/// InitTreeContainer repeat this exact sequence.
	/// </summary>
	internal unsafe static Standard.apx* InitTree(Standard.apx* a, Standard.aqb* _Parg, Standard.aqc* _Al)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)a = (int)obw((Standard.aqe*)a);
		return a;
	}

	internal unsafe static Standard.apz* InitBuffer(Standard.apz* a, Standard.aqb* __unnamed000, Standard.aqc* _Al)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)a = (int)obw((Standard.aqe*)a);
		return a;
	}

	/// <summary>
	/// Frees only the node's memory; nothing the node points to is destroyed.
	/// </summary>
	internal unsafe static void FreeTreeNode(Standard.aqe* a, Standard.aqd* _Pnode)
	{
		delete((void*)_Pnode);
	}

	/// <summary>
	/// Stores the raw node pointer as the iterator; the list argument is not kept.
	/// </summary>
	internal unsafe static Standard.aqg* InitListIterator(Standard.aqg* a, Standard.aqd* _Pnode, Standard.aqf* _Plist)
	{
		*(int*)a = (int)_Pnode;
		return a;
	}

	internal unsafe static Standard.aqa* InitTreeContainer(Standard.aqa* a, Standard.aqc* _Al)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)a = (int)obw((Standard.aqe*)a);
		return a;
	}

	/// <summary>
	/// In each node, the word at offset 8 is a subtree that is destroyed recursively, the word at 0
	/// is the next node visited by the loop, and a non-zero byte at 13 marks the end node. The loop
	/// reads the next link before deleting the current node. Recursion happens only through offset
	/// 8, so its depth is bounded by that side alone. The end node itself is never freed, and a
	/// root that is already the end node does nothing.
	/// </summary>
	internal unsafe static void DestroyTreeNodes(Standard.apx* a, Standard.aqd* _Rootnode)
	{
		Standard.aqd* ptr = _Rootnode;
		bool flag = *(sbyte*)((byte*)_Rootnode + 13) == 0;
		if (flag)
		{
			do
			{
				DestroyTreeNodes(a, (Standard.aqd*)(*(int*)((byte*)ptr + 8)));
				ptr = (Standard.aqd*)(*(int*)ptr);
				delete((void*)_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 13) == 0);
		}
	}

	/// <summary>
	/// Each node takes 20 bytes. 214748364 is the largest count whose byte size still fits in 32
	/// bits, since 20 × 214748364 = 4294967280. For example, a count of 10 asks for 200 bytes. A
	/// count of 0 returns null without allocating. Overflow or a failed allocation raises
	/// out-of-memory.
	/// </summary>
	internal unsafe static Standard.aqd* AllocTreeNodes(uint _Count, Standard.aqd* __unnamed001)
	{
		void* ptr = null;
		bool flag = _Count != 0U;
		if (flag)
		{
			bool flag2 = 214748364U < _Count;
			if (flag2)
			{
				RaiseOutOfMemory();
				return null;
			}
			ptr = @new(_Count * 20U);
			bool flag3 = ptr == null;
			if (flag3)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.aqd*)ptr;
	}

	/// <summary>
	/// The iterator is just the raw element pointer; the vector argument is ignored.
	/// </summary>
	internal unsafe static Standard.dv* InitVectorIterator(Standard.dv* a, int* _Parg, Standard._Container_base0* _Pvector)
	{
		*(int*)a = (int)_Parg;
		return a;
	}

	internal unsafe static Standard.aam* CopyValue(Standard.xb* a, Standard.aam* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	/// <summary>
	/// Clears only the byte at offset 8 and leaves the rest of the object as it is.
	/// </summary>
	internal unsafe static void ClearExpireFlag(unl.Expire_t* a)
	{
		*(sbyte*)((byte*)a + 8) = 0;
	}

	internal unsafe static @base.system.AppMetaData_t* GetSystemAppMetaData()
	{
		return xbr();
	}

	/// <summary>
	/// Copies the word at offset 4, whereas CopyFirstField below copies the word at offset 0.
	/// </summary>
	internal unsafe static Standard.ds* CopySecondField(Standard.ju* a, Standard.ds* b)
	{
		*(int*)b = *(int*)((byte*)a + 4);
		return b;
	}

	internal unsafe static Standard.ds* CopyFirstField(Standard.ju* a, Standard.ds* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	/// <summary>
	/// The database is embedded at offset 16 of the adventure returned by GetDataStoreAdventure. The view and
	/// reference getters below return the same address.
	/// </summary>
	internal unsafe static gdb.Database_t* GetDatabase(bc.AdventureDataStore_t* a)
	{
		return (gdb.Database_t*)((byte*)GetDataStoreAdventure(a) + 16);
	}

	internal unsafe static gdb.Database_t* GetDatabaseView(bc.AdventureDataStore_t* a)
	{
		return (gdb.Database_t*)((byte*)GetDataStoreAdventure(a) + 16);
	}

	/// <summary>
	/// Observers are registered on the adventure itself rather than on the embedded database.
	/// RemoveObserver takes the same route.
	/// </summary>
	internal unsafe static void AddObserver(bc.AdventureDataStore_t* a, gdb.Observer_t* aObserver)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		AddAdventureObserver(ptr, aObserver);
	}

	internal unsafe static void RemoveObserver(bc.AdventureDataStore_t* a, gdb.Observer_t* aObserver)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RemoveAdventureObserver(ptr, aObserver);
	}

	internal unsafe static gdb.Database_t* GetDatabaseReference(bc.AdventureDataStore_t* a)
	{
		return (gdb.Database_t*)((byte*)GetDataStoreAdventure(a) + 16);
	}

	internal unsafe static void AddJnxOverlay(bc.AdventureDataStore_t* a, gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		AddAdventureJnxOverlay(ptr, aId, aOverlay);
	}

	internal unsafe static void AddKmlOverlayWithGround(bc.AdventureDataStore_t* a, gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aOverlay, Standard.KmlOverlayDataList* aGroundOverlays)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		AddAdventureKmlOverlay(ptr, aId, aOverlay, aGroundOverlays);
	}

	/// <summary>
	/// Unlike tracks and overlays, routes also receive the database embedded at offset 16 of the
	/// adventure. UpdateRoute passes it the same way.
	/// </summary>
	internal unsafe static void AddRoute(bc.AdventureDataStore_t* a, gdb.RouteId_t* aId, gdb.Route_t* aRoute)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		AddAdventureRoute(ptr, aId, aRoute, (gdb.Database_t*)((byte*)ptr + 16));
	}

	internal unsafe static void AddTrack(bc.AdventureDataStore_t* a, gdb.TrackId_t* aId, gdb.Track_t* aTrack)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		AddAdventureTrack(ptr, aId, aTrack);
	}

	/// <summary>
	/// Ignores both arguments and always reports the visit as not visited.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsGeocacheVisited(bc.AdventureDataStore_t* a, gdb.GeocacheVisit_t* aVisit)
	{
		return false;
	}

	internal unsafe static void UpdateJnxOverlay(bc.AdventureDataStore_t* a, gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		UpdateAdventureJnxOverlay(ptr, aId, aOverlay);
	}

	internal unsafe static void UpdateKmlOverlay(bc.AdventureDataStore_t* a, gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aOverlay)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		UpdateAdventureKmlOverlay(ptr, aId, aOverlay);
	}

	internal unsafe static void UpdateRoute(bc.AdventureDataStore_t* a, gdb.RouteId_t* aId, gdb.Route_t* aRoute)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		UpdateAdventureRoute(ptr, aId, aRoute, (gdb.Database_t*)((byte*)ptr + 16));
	}

	internal unsafe static void UpdateTrack(bc.AdventureDataStore_t* a, gdb.TrackId_t* aId, gdb.Track_t* aTrack)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		UpdateAdventureTrack(ptr, aId, aTrack);
	}

	internal unsafe static void UpdateWaypoint(bc.AdventureDataStore_t* a, gdb.WaypointId_t* aId, gdb.Waypoint_t* aWaypoint)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		UpdateAdventureWaypoint(ptr, aId, aWaypoint);
	}

	internal unsafe static void RenameJnxOverlay(bc.AdventureDataStore_t* a, gdb.JnxOverlayDataId_t* aOldId, gdb.JnxOverlayDataId_t* aNewId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RenameAdventureJnxOverlay(ptr, aOldId, aNewId);
	}

	internal unsafe static void RenameKmlOverlay(bc.AdventureDataStore_t* a, gdb.KmlOverlayDataId_t* aOldId, gdb.KmlOverlayDataId_t* aNewId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RenameAdventureKmlOverlay(ptr, aOldId, aNewId);
	}

	internal unsafe static void RenameRoute(bc.AdventureDataStore_t* a, gdb.RouteId_t* aOldId, gdb.RouteId_t* aNewId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RenameAdventureRoute(ptr, aOldId, aNewId);
	}

	internal unsafe static void RenameTrack(bc.AdventureDataStore_t* a, gdb.TrackId_t* aOldId, gdb.TrackId_t* aNewId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RenameAdventureTrack(ptr, aOldId, aNewId);
	}

	internal unsafe static void RenameWaypoint(bc.AdventureDataStore_t* a, gdb.WaypointId_t* aOldId, gdb.WaypointId_t* aNewId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RenameAdventureWaypoint(ptr, aOldId, aNewId);
	}

	/// <summary>
	/// Goes straight to the embedded database rather than through an adventure function. The
	/// duplicate flag is passed through unchanged.
	/// </summary>
	internal unsafe static void ImportDataSets(bc.AdventureDataStore_t* a, Standard.WaypointList2* aWaypoints, Standard.RouteList* aRoutes, Standard.TrackList* aTracks, Standard.WaypointList2* aNewWaypoints, Standard.RouteList* aNewRoutes, Standard.TrackList* aNewTracks, [MarshalAs(UnmanagedType.U1)] bool aDuplicateUserRouteWaypoints)
	{
		gdb.Database_t* ptr = (gdb.Database_t*)((byte*)GetDataStoreAdventure(a) + 16);
		ImportDatabaseDataSets(ptr, aWaypoints, aRoutes, aTracks, aNewWaypoints, aNewRoutes, aNewTracks, aDuplicateUserRouteWaypoints);
	}

	internal unsafe static void RemoveJnxOverlay(bc.AdventureDataStore_t* a, gdb.JnxOverlayDataId_t* aId, [MarshalAs(UnmanagedType.U1)] bool aRecordTransaction)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RemoveAdventureJnxOverlay(ptr, aId);
	}

	internal unsafe static void RemoveKmlOverlay(bc.AdventureDataStore_t* a, gdb.KmlOverlayDataId_t* aId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RemoveAdventureKmlOverlay(ptr, aId);
	}

	internal unsafe static void RemoveRoute(bc.AdventureDataStore_t* a, gdb.RouteId_t* aId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RemoveAdventureRoute(ptr, aId);
	}

	internal unsafe static void RemoveWaypoint(bc.AdventureDataStore_t* a, gdb.WaypointId_t* aId)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		RemoveAdventureWaypoint(ptr, aId);
	}

	internal unsafe static void FlushDatabase(bc.AdventureDataStore_t* a)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		FlushAdventure(ptr);
	}

	internal unsafe static void ReloadDatabase(bc.AdventureDataStore_t* a)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		ReloadAdventure(ptr);
	}

	/// <summary>
	/// The adventure is closed first, and only then is xlk called with the result of xjx.
	/// </summary>
	internal unsafe static void CloseAndResetDatabase(bc.AdventureDataStore_t* a)
	{
		adv.Adventure_t* ptr = GetDataStoreAdventure(a);
		CloseAdventure(ptr);
		xlk(xjx());
	}

	/// <summary>
	/// The stack distance is applied to the embedded database, not to the adventure.
	/// </summary>
	internal unsafe static void SetStackDistance(bc.AdventureDataStore_t* a, geo.Semicircle_t* aStackDist)
	{
		gdb.Database_t* ptr = (gdb.Database_t*)((byte*)GetDataStoreAdventure(a) + 16);
		SetDatabaseStackDistance(ptr, aStackDist);
	}

	internal unsafe static Standard.uc* CopyUkValue(Standard.uk* a, Standard.uc* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	/// <summary>
	/// Returns the negation of xms for the same two iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsTrackIteratorNotEqual(gdb.trk_iterator* aLhs, gdb.trk_iterator* aRhs)
	{
		return !xms(aLhs, aRhs);
	}

	/// <summary>
	/// The name holds two native strings, at offsets 0 and 24. Each one is assigned only when it
	/// differs from the source, and a is returned.
	/// </summary>
	internal unsafe static gdb.Name_t* CopyNamePair(gdb.Name_t* a, gdb.Name_t* A_0)
	{
		AssignStringIfDifferent((Standard.NativeString*)a, (Standard.NativeString*)A_0);
		AssignStringIfDifferent((Standard.NativeString*)((byte*)a + 24), (Standard.NativeString*)((byte*)A_0 + 24));
		return a;
	}

	internal unsafe static void ResetHashBucket(Standard.aqx* a)
	{
		TidyString((Standard.NativeString*)a, true, 0U);
	}

	internal unsafe static void DestroyAra(App.Core.ara* a)
	{
		DestroyArk((Standard.ark*)a);
	}

	internal unsafe static void DestroyHashTable(Standard.aqw* a)
	{
		ClearHashTable(a);
	}

	/// <summary>
	/// Works like DestroyApi, but for a buffer range: a zero first word is skipped, and otherwise
	/// the range is destroyed and then its storage deleted.
	/// </summary>
	internal unsafe static void DestroyArk(Standard.ark* a)
	{
		Standard.NativeBufferRange* ptr = (Standard.NativeBufferRange*)(*(int*)a);
		bool flag = ptr != null;
		if (flag)
		{
			DestroyNativeBufferRange(ptr);
			delete((void*)ptr);
		}
	}

	/// <summary>
	/// As in DeleteAaa, bit 0 of A_0 decides whether the storage is freed after the range is
	/// destroyed.
	/// </summary>
	internal unsafe static void* DeleteAqvAndFree(Standard.NativeBufferRange* a, uint A_0)
	{
		DestroyNativeBufferRange(a);
		if ((A_0 & 1U) != 0U)
		{
			delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Forwards to ofa with false and enq, and returns b as the result slot.
	/// </summary>
	internal unsafe static Standard.arb* InitCapabilityList(Standard.ui* a, Standard.arb* b, gdx.Capability_t* _Val)
	{
		ofa(a, b, false, _Val, enq);
		return b;
	}

	/// <summary>
	/// Words 0 and 4 bound the element storage, and each element is 48 bytes. For example, a
	/// 144-byte span means three calls to ofl. A zero first word means the table is already empty,
	/// so the call does nothing. After the buffer is deleted, all three words are zeroed, which
	/// makes a second call harmless.
	/// </summary>
	internal unsafe static void ClearHashTable(Standard.aqw* a)
	{
		bool flag = *(int*)a != 0;
		if (flag)
		{
			ReleaseContainerBase((Standard._Container_base0*)a);
			Standard.arl* ptr = (Standard.arl*)(*(int*)((byte*)a + 4));
			Standard.arl* ptr2 = (Standard.arl*)(*(int*)a);
			bool flag2 = ptr2 != ptr;
			if (flag2)
			{
				do
				{
					ofl(ptr2, 0U);
					ptr2 = (Standard.arl*)((byte*)ptr2 + 48);
				}
				while (ptr2 != ptr);
			}
			delete((void*)(*(int*)a));
			*(int*)a = 0;
			*(int*)((byte*)a + 4) = 0;
			*(int*)((byte*)a + 8) = 0;
		}
	}

	internal unsafe static Standard.arc* InitArcIterator(Standard.arc* a, Standard.arl* _Parg, Standard._Container_base0* _Pvector)
	{
		*(int*)a = (int)_Parg;
		return a;
	}

	/// <summary>
	/// Walks the half-open range [_First, _Last) in 48-byte steps, calling ofl on each element
	/// without freeing the storage. Equal pointers mean an empty range.
	/// </summary>
	internal unsafe static void DestroyArlRange(Standard.aqw* a, Standard.arl* _First, Standard.arl* _Last)
	{
		Standard.arl* ptr = _First;
		bool flag = _First != _Last;
		if (flag)
		{
			do
			{
				ofl(ptr, 0U);
				ptr = (Standard.arl*)((byte*)ptr + 48);
			}
			while (ptr != _Last);
		}
	}

	internal unsafe static Standard.arj* InitArjIterator(Standard.arj* a, Standard.aqy* _Parg, Standard._Container_base0* _Pvector)
	{
		*(int*)a = (int)_Parg;
		return a;
	}

	/// <summary>
	/// A null _Ptr constructs nothing and sets the flag, so the cleanup does not run. Otherwise the
	/// words at 16 and 20 are zeroed and the string is tidied before the copy. This way
	/// AssignSubstring starts from an empty string rather than from leftover memory.
	/// </summary>
	internal unsafe static void ConstructHcAt(Standard.kk* a, Standard.NativeString* _Ptr, Standard.NativeString* b)
	{
		Standard.NativeString* ptr = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
				return;
			}
			*(int*)((byte*)_Ptr + 16) = 0;
			*(int*)((byte*)_Ptr + 20) = 0;
			TidyString(_Ptr, false, 0U);
			// A count of uint.MaxValue copies from offset 0 to the end of b.
			AssignSubstring(_Ptr, b, 0U, uint.MaxValue);
			flag = true;
		}
		finally
		{
			// The flag is set only after the copy completes. If AssignSubstring throws, the slot is handed
			// back to delete so that a half-built string is not left behind.
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Each string takes 24 bytes. 178956970 is the largest count with 24 × count within 32 bits.
	/// For example, a count of 5 asks for 120 bytes. A count of 0 returns null, and overflow or a
	/// failed allocation raises out-of-memory.
	/// </summary>
	internal unsafe static Standard.NativeString* AllocHcArray(uint _Count, Standard.NativeString* __unnamed001)
	{
		void* ptr = null;
		bool flag = _Count != 0U;
		if (flag)
		{
			bool flag2 = 178956970U < _Count;
			if (flag2)
			{
				RaiseOutOfMemory();
				return null;
			}
			ptr = @new(_Count * 24U);
			bool flag3 = ptr == null;
			if (flag3)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.NativeString*)ptr;
	}

	/// <summary>
	/// The non-scalar tag makes CopyConstructStrings copy-construct each string one by one into the
	/// uninitialised destination.
	/// </summary>
	internal unsafe static Standard.NativeString* UninitCopyHc(Standard.NativeString* _First, Standard.NativeString* _Last, Standard.NativeString* _Dest, Standard.kj* _Al)
	{
		Standard._Nonscalar_ptr_iterator_tag _Scalar = default(Standard._Nonscalar_ptr_iterator_tag);
		return CopyConstructStrings(_First, _Last, _Dest, _Al, null, _Scalar);
	}

	/// <summary>
	/// Uses the same construction and cleanup steps as ConstructHcAt, copying from _Val.
	/// </summary>
	internal unsafe static void ConstructHcFill(Standard.kk* a, Standard.NativeString* _Ptr, Standard.NativeString* _Val)
	{
		Standard.NativeString* ptr = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
				return;
			}
			*(int*)((byte*)_Ptr + 16) = 0;
			*(int*)((byte*)_Ptr + 20) = 0;
			TidyString(_Ptr, false, 0U);
			AssignSubstring(_Ptr, _Val, 0U, uint.MaxValue);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Each Notify method resolves the GCHandle stored at offset 4 of the listener and forwards its
	/// arguments unchanged. The handle must still be live and its target an animator events object.
	/// A handle with no target yields null, and the call then throws.
	/// </summary>
	internal unsafe static void NotifyAnimatorCleared(bc.AdventureModeAnimatorListener_t* a)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorCleared();
	}

	internal unsafe static void NotifyAnimatorPositionUpdated(bc.AdventureModeAnimatorListener_t* a, double aCurrentDistance, geo.Position_t* aPosition, double aBearing)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorPositionUpdated(aCurrentDistance, aPosition, aBearing);
	}

	internal unsafe static void NotifyAnimatorPaused(bc.AdventureModeAnimatorListener_t* a)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorPaused();
	}

	internal unsafe static void NotifyAnimatorStarted(bc.AdventureModeAnimatorListener_t* a)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorStarted();
	}

	internal unsafe static void NotifyAnimatorStopped(bc.AdventureModeAnimatorListener_t* a)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorStopped();
	}

	internal unsafe static void NotifyAnimatorBearingChanged(bc.AdventureModeAnimatorListener_t* a, geo.Vector_t* aVector)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorBearingChanged(aVector);
	}

	internal unsafe static void NotifyAnimatorStatsCleared(bc.AdventureModeAnimatorListener_t* a)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorStatsCleared();
	}

	internal unsafe static void NotifyAnimatorDistanceChanged(bc.AdventureModeAnimatorListener_t* a, double aDistance)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorDistanceChanged(aDistance);
	}

	internal unsafe static void NotifyAnimatorSpeedChanged(bc.AdventureModeAnimatorListener_t* a, double aSpeed)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorSpeedChanged(aSpeed);
	}

	internal unsafe static void NotifyAnimatorTimeChanged(bc.AdventureModeAnimatorListener_t* a, Standard.NativeString* aTime)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorTimeChanged(aTime);
	}

	internal unsafe static void NotifyAnimatorSpeedMultiplierChanged(bc.AdventureModeAnimatorListener_t* a, double aSpeedMultiplier)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorSpeedMultiplierChanged(aSpeedMultiplier);
	}

	internal unsafe static void NotifyAnimatorPauseForMedia(bc.AdventureModeAnimatorListener_t* a, Standard.MediaPointList* aMediaPoints)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorPauseForMedia(aMediaPoints);
	}

	internal unsafe static void NotifyAnimatorAdventureTimeChanged(bc.AdventureModeAnimatorListener_t* a, Standard.NativeString* aTime)
	{
		GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4)).OnAdventureModeAnimatorAdventureModeTimeChanged(aTime);
	}

	/// <summary>
	/// Returns the handle's target without calling any of its methods.
	/// </summary>
	internal unsafe static bc.AdventureModeAnimatorEvents_t GetAnimatorEvents(bc.AdventureModeAnimatorListener_t* a)
	{
		return GetAnimatorListener((AnimatorListenerHandle*)((byte*)a + 4));
	}

	/// <summary>
	/// Every call returns the same shared instance.
	/// </summary>
	internal static bc.AdventureEditor_t GetAdventureEditor()
	{
		return bc.AdventureEditor_t.Instance;
	}

	/// <summary>
	/// Works like FreeHandle: the handle is freed and the slot zeroed, so it must hold a live
	/// handle when called.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAnimatorHandle(AnimatorListenerHandle* a)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Free();
		*(int*)a = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.AdventureModeAnimatorEvents_t GetAnimatorListener(AnimatorListenerHandle* a)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		return (bc.AdventureModeAnimatorEvents_t)gchandle.Target;
	}

	internal unsafe static void DeleteAsd(Standard.asd* a)
	{
		delete((void*)(*(int*)a));
	}

	/// <summary>
	/// Walks the nodes the same way as DestroyTreeNodes. Before each node is freed, the string
	/// vector at offset 4 of its value (the value starts at node offset 16) is cleared. The end
	/// node, marked by byte 13, is neither cleared nor freed.
	/// </summary>
	internal unsafe static void DestroyAscNodes(Standard.asc* a, Standard.asg* _Rootnode)
	{
		Standard.asg* ptr = _Rootnode;
		bool flag = *(sbyte*)((byte*)_Rootnode + 13) == 0;
		if (flag)
		{
			do
			{
				DestroyAscNodes(a, (Standard.asg*)(*(int*)((byte*)ptr + 8)));
				ptr = (Standard.asg*)(*(int*)ptr);
				Standard.asi* ptr2 = (Standard.asi*)((byte*)_Rootnode + 16);
				ClearStringVector((Standard.ju*)((byte*)ptr2 + 4));
				delete((void*)_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 13) == 0);
		}
	}

	internal unsafe static Standard.asj* InitAsjIterator(Standard.asj* a, Standard.asg* _Pnode, Standard.ash* _Plist)
	{
		*(int*)a = (int)_Pnode;
		return a;
	}

	/// <summary>
	/// The first word is read as an address. A zero address does nothing; otherwise xcu receives
	/// the address plus 8.
	/// </summary>
	internal unsafe static void FreeArz(App.Core.arz* a)
	{
		uint ptr = (uint)(*(int*)a);
		bool flag = ptr != 0U;
		if (flag)
		{
			xcu(ptr + 8U);
		}
	}
}
