using BeatThemAll.MetaGame;
using System.Globalization;

namespace BeatThemAll
{
    public static class main
    {
        static main()
        {
            CommonLib.huge.initialize_runtime_protobuf_serializer(false);

            CommonLib.proto.set_proto_attributes_checked(false);
            
#if DEBUG && !NO_ASSERT
            CommonLib.Debug.Create();
#endif
            CommonLib.item_catalog.Create();

            BeatThemAll.ApplicationLink.SetModeHook(() => audio.set_music_manager_state("Frontend"));

            cultureString = CommonLib.enum_ext.enum_names_str<cultureEnum>((int)cultureEnum.enUS);
            var storeLanguage = (cultureEnum)CommonLib.main.GetStoreLanguage();
            var language = storeLanguage >= cultureEnum.END ? cultureEnum.enUS : storeLanguage;
            UpdateOSCulture(CommonLib.enum_ext.enum_name_str(language));
        }

        public static GraphicsConfigData GraphicsConfig
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return CommonLib.config_loader.load_file_as_proto_object<GraphicsConfigData>(System.IO.Path.Combine("Assets", "Config", "Graphics", "DefaultGraphicsConfig.cfg"));
            }
        }

        public static GlobalAssetsData Globals
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return BeatThemAll.DataDatabase.GetDefaultGlobals();
            }
        }

        public static BeatThemAll.Gameplay.SurvivalConfigData SurvivalConfig
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return CommonLib.config_loader.load_file_as_proto_object<BeatThemAll.Gameplay.SurvivalConfigData>(System.IO.Path.Combine("Assets", "Config", "SurvivalConfig.cfg"));
            }
        }
        
        private static CommonLib.AssetRef_s<MetaGameConfigData> metaGameConfigRef;
        public static MetaGameConfigData MetaGameConfig
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (!metaGameConfigRef.IsValid)
                    metaGameConfigRef = CommonLib.asset_list.get_asset_ref_by_id<MetaGameConfigData>("DefaultMetaGameConfig");

                return metaGameConfigRef.Asset;
            }
        }

        private static string cultureString;
        private static CultureInfo culture;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UpdateOSCulture(string cultureName)
        {
            try
            {
                cultureString = cultureName;
                culture = new CultureInfo(cultureName.Replace('_', '-'));
            }
            catch (System.Exception e)
            {
                CommonLib.Debug.LogError("BeatThemAll.main.UpdateOSCulture: " + e);
            }
        }

        public static bool NoOnline = true;

        public static bool IsBareKnuckle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return CommonLib.main.IsBareKnuckle || StateBehavior.Instance.IsBareKnuckle;
            }
        }

        public static int Player1ControllerId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return CommonLib.keyboard.num_keyboards;
            }
        }
    }
}
