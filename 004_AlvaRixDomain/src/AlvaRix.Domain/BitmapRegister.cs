/*
 * Registers a bitmap on a device and marks it in use across that device's bitmap-related settings.
 * Register finds the device by id through the repository and stores the new bitmap body on it. It
 * then calls seven private savers in a fixed order. Each saver builds a key from the product ID
 * and a settings path, and reads that dynamic settings object from the device. It sets a flag or
 * size at a slot derived from the bitmap index, then hands the object back to the dispatcher under
 * the same key.
 */
using AlvaRix.Domain;

namespace AlvaRix.Domain
{
    public class BitmapRegister
    {
        ///=======================================================================
        ///	 Properties
        ///=======================================================================
        private ISolutionDevicesSettingsRepository   Repository                         { get; set; }
        /// <summary>
        /// Receives each modified settings object, one Dispatch per saver, so a single Register
        /// call produces seven dispatches.
        /// </summary>
        private BRIVIRIOFlux.Dispatcher                   Dispatcher                         { get; set; }

        ///=======================================================================
        ///	 Constructor
        ///=======================================================================

        public BitmapRegister(
            ISolutionDevicesSettingsRepository   repository,
            BRIVIRIOFlux.Dispatcher                   dispatcher )
        {
            Repository = repository;
            Dispatcher = dispatcher;
        }

        ///=======================================================================
        ///	 Public method
        ///=======================================================================
        public void Register(
            string id ,
            int bitmapIndex ,
            SendingBitmapRequest sendingBitmapBody
            )
        {
            // If Search returns null for an unknown id, the next line throws before anything is
            // dispatched.
            Device device = Repository.GetSolutionDevicesSettings().Devices.Search( id );
            device.UpdateBitmapBody( bitmapIndex ,sendingBitmapBody );

            // Each saver dispatches on its own, so if a later one throws, for example on an index
            // outside its array, the earlier changes have already been sent. SaveBitmapArea reads
            // SendingBitmapBodyGroup at this index, so it must stay after UpdateBitmapBody.
            SaveNoSignalImage( device,bitmapIndex );
            SaveBitmapOutput( device ,bitmapIndex );
            SaveInputAssign( device ,bitmapIndex );
            SaveStartupBitmap( device ,bitmapIndex );
            SaveToSaveInfo( device ,bitmapIndex );
            SaveBitmapArea( device ,bitmapIndex );
            SaveDeleteMemory( device ,bitmapIndex );
        }

        private void SaveToSaveInfo(
            Device device,
            int bitmapIndex )
        {
            string productId = device.DeviceSettings.ProductID;
            // The key is the product ID and path joined by a comma: product ID "P1" gives
            // "P1,property/bitmap/save_info.json". The same key is used to read and to dispatch.
            string targetFile
                = string.Join( ","
                , productId
                , "property/bitmap/save_info.json"
                );
                // Members of targetData are bound only at run time, so names such as Active here
                // and active in other savers must match the loaded data's spelling and casing; the
                // compiler checks neither.
                dynamic targetData
                    = device.DeviceSettings.GetValue( targetFile );
                
                // Update For Data
                     targetData.Data[ bitmapIndex ].Active = true;

                Dispatcher.Dispatch(
                    targetFile ,
                    targetData );
        }
        private void SaveDeleteMemory(
            Device device,
            int bitmapIndex )
        {
            string productId = device.DeviceSettings.ProductID;
            string targetFile
                = string.Join( ","
                , productId
                , "property/bitmap/delete_memory.json"
                );
                dynamic targetData
                    = device.DeviceSettings.GetValue( targetFile );
                
                // Update For Data
                     targetData.Data[ bitmapIndex ].active = true;

                Dispatcher.Dispatch(
                    targetFile ,
                    targetData );
        }

        private void SaveBitmapArea(
            Device device,
            int bitmapIndex )
        {
            string productId = device.DeviceSettings.ProductID;
            string targetFile
                = string.Join( ","
                , productId
                , "property/bitmap/bitmap_area.json"
                );
                // Param at the same slot gets Current set to 1 before the size is written.
                dynamic targetData
                    = device.DeviceSettings.GetValue( targetFile );
                
                // Update For Data
                targetData.Param[ bitmapIndex ].Current
                    = 1;
                // H and V come from the stored body's HorizontalPixel and Line: a body of 1920
                // pixels by 1080 lines gives H 1920 and V 1080.
                targetData.BitmapSize[ bitmapIndex ].H
                    = device.SendingBitmapBodyGroup[ bitmapIndex ].HorizontalPixel;
                targetData.BitmapSize[ bitmapIndex ].V
                    = device.SendingBitmapBodyGroup[ bitmapIndex ].Line;

                Dispatcher.Dispatch(
                    targetFile ,
                    targetData );
        }

        private void SaveBitmapOutput(
            Device device,
            int bitmapIndex )
        {
            string productId = device.DeviceSettings.ProductID;
            string targetFile
                = string.Join( ","
                , productId
                , "property/bitmap/bitmap_output.json"
                );
                dynamic targetData
                    = device.DeviceSettings.GetValue( targetFile );
                
                // Unlike save_info, delete_memory and bitmap_area, this file's Data is offset by
                // one: bitmap index 0 sets Data[1].
                targetData.Data[bitmapIndex + 1].active
                    = true;

                Dispatcher.Dispatch(
                    targetFile ,
                    targetData );
        }

        private void SaveInputAssign(
            Device device,
            int bitmapIndex )
        {
            string productId = device.DeviceSettings.ProductID;
            string targetFile
                = string.Join( ","
                , productId
                , "property/bitmap/input_assign.json" );

                dynamic targetData
                    = device.DeviceSettings.GetValue( targetFile );
                // Here Data sits under Bitmap, with the same plus-one offset as bitmap_output.
                targetData.Bitmap.Data[bitmapIndex + 1].active
                    = true;

                Dispatcher.Dispatch(
                    targetFile ,
                    targetData );
        }
        private void SaveStartupBitmap(
            Device device,
            int bitmapIndex )
        {
            string productId = device.DeviceSettings.ProductID;
            string targetFile
                = string.Join( ","
                , productId
                , "property/bitmap/start_up_bitmap.json"
                );
                dynamic targetData
                    = device.DeviceSettings.GetValue( targetFile );
                
                // Same plus-one slot, so Data must hold at least bitmapIndex + 2 entries.
                targetData.Data[bitmapIndex + 1].active
                    = true;

                Dispatcher.Dispatch(
                    targetFile ,
                    targetData );
        }

        private void SaveNoSignalImage(
            Device device,
            int bitmapIndex )
        {
            string productId = device.DeviceSettings.ProductID;
            // This path lies under outputsettings rather than bitmap.
            string targetFile
                = string.Join( ","
                , productId
                , "property/outputsettings/no_signal_image.json" );

                dynamic targetData
                    = device.DeviceSettings.GetValue( targetFile );
                // Offset by three: bitmap index 0 sets Data[3], and index 2 sets Data[5].
                targetData.Data[bitmapIndex + 3].Active
                    = true;
    
                Dispatcher.Dispatch(
                    targetFile ,
                    targetData );
        }

    }
}
