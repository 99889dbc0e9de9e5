// Stand-in for the Blazor.Cropper package's script: crops the image's centre on a canvas.
window.cropperStub = {
    crop: function (dataUrl, aspectRatio, maxWidth, maxHeight) {
        return new Promise((resolve, reject) => {
            const img = new Image();
            img.onload = () => {
                let w = img.naturalWidth, h = w / aspectRatio;
                if (h > img.naturalHeight) { h = img.naturalHeight; w = h * aspectRatio; }
                const scale = Math.min(1, (maxWidth || w) / w, (maxHeight || h) / h);
                const canvas = document.createElement('canvas');
                canvas.width = Math.round(w * scale);
                canvas.height = Math.round(h * scale);
                canvas.getContext('2d').drawImage(img, (img.naturalWidth - w) / 2, (img.naturalHeight - h) / 2, w, h, 0, 0, canvas.width, canvas.height);
                resolve(canvas.toDataURL('image/png').split(',')[1]);
            };
            img.onerror = reject;
            img.src = dataUrl;
        });
    }
};
